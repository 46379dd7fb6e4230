using ixtaro.numerics;
using beamer.model.db;
using System.Runtime.CompilerServices;
using System;

namespace beamer.model.crosssection.binding
{
    internal class Binding
    {
        LabelSide _labelSide;
        int _screenPointAPath;
        int _screenPointAIndex;
        int _screenPointBPath;
        int _screenPointBIndex;
        int _Level;
        public shape_property_key[] propertyKeys;
        bool _omitInSummary;
        Func<CrossSectionModel, value_with_units> _getter;
        Action<CrossSectionModel, value_with_units> _setter;
        private LabelSide labelSide
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._labelSide = value;
            }
        }
        private int screenPointAPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._screenPointAPath = value;
            }
        }
        private int screenPointAIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._screenPointAIndex = value;
            }
        }
        private int screenPointBPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._screenPointBPath = value;
            }
        }
        private int screenPointBIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._screenPointBIndex = value;
            }
        }
        private int Level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Level = value;
            }
        }
        public string key { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool omitInSummary
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._omitInSummary = value;
            }
        }
        public Func<CrossSectionModel, value_with_units> getter
        {
            get { return this._getter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._getter = value;
            }
        }
        private Action<CrossSectionModel, value_with_units> setter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._setter = value;
            }
        }
        /// <summary>A dimension of a section: its label, the properties it sets, and how it is read and written.</summary>
        public Binding(string key, shape_property_key[] propertyKeys, Func<CrossSectionModel, value_with_units> getter, Action<CrossSectionModel, value_with_units> setter)
        {
            this.key = key;
            this.propertyKeys = propertyKeys;
            this._getter = getter;
            this._setter = setter;
        }
        /// <summary>
        /// The dimensions the section editor labels, whatever the section: its depth (H), width (B), the inner depth of a tube (H2)
        /// and its wall thickness; each reads and writes the section's own binding of the first of its properties the section has.
        /// </summary>
        public static readonly Binding Depth = role("depth", shape_property_key.depth);
        public static readonly Binding Width = role("width", shape_property_key.width, shape_property_key.flange_width);
        public static readonly Binding WallThickness = role("wallThickness", shape_property_key.thickness, shape_property_key.web_thickness, shape_property_key.wall_thickness_design);
        public static readonly Binding H2 = role("innerDepth", shape_property_key.inner_diameter, shape_property_key.flat_wall_depth);
        public static Binding H => Depth;
        public static Binding B => Width;
        static Binding role(string key, params shape_property_key[] keys) => new Binding(key, keys,
            m => of(m, keys)?.getter(m) ?? default, (m, v) => of(m, keys)?._setter(m, v));
        static Binding of(CrossSectionModel model, shape_property_key[] keys) =>
            System.Linq.Enumerable.FirstOrDefault(CrossSectionBindings.of(model)?.getBindings() ?? new Binding[0], b => System.Linq.Enumerable.Any(keys, k => System.Array.IndexOf(b.propertyKeys, k) >= 0));

        /// <summary>The dimension seen after the section turned by the degrees: a quarter turn swaps depth and width.</summary>
        public Binding rotated(int degreesClockwise) => (degreesClockwise / 90) % 2 == 0 ? this : this == Depth ? Width : this == Width ? Depth : this;
        /// <summary>The bindings a value written to this one goes to.</summary>
        public Binding[] PossibleBindings() => new[] { this };
        /// <summary>Whether the dimension is a diameter (of a round section).</summary>
        public bool IsDiameter => key == "d" || System.Array.IndexOf(propertyKeys, shape_property_key.inner_diameter) >= 0;
        /// <summary>Writes the dimension given in m.</summary>
        public void set(CrossSectionModel model, double metres) => write(model, value_with_units.fromDouble(metres, LengthUnits.Meter.key));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void write(CrossSectionModel model, value_with_units value)
        {
            this._setter(model, value);
            if (!this._omitInSummary)
            {
                model.updateValues();
            }
        }
    }
}
