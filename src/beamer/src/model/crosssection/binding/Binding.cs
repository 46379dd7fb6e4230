using ixtaro.numerics;
using beamer.model.db;
using System.Runtime.CompilerServices;
using System;
using System.Linq;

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
        /// <summary>The depth, width and wall thickness of a section of any kind: through its kind's binding of that property.</summary>
        public static readonly Binding Depth = dimension("d", shape_property_key.depth);
        public static readonly Binding Width = dimension("b", shape_property_key.width, shape_property_key.flange_width);
        public static readonly Binding WallThickness = dimension("t", shape_property_key.wall_thickness_design, shape_property_key.web_thickness, shape_property_key.thickness);
        /// <summary>The dimensions the section editor writes; a value written goes to each of the kind's bindings of it (both flanges, legs or walls).</summary>
        /// <summary>The depth (H) and width (B) by their drawing names, and a tube's inner depth or diameter (H2).</summary>
        public static Binding H => Depth;
        public static Binding B => Width;
        public static readonly Binding H2 = dimension("h2", shape_property_key.inner_diameter, shape_property_key.flat_wall_depth);
        public static Binding[] NoTransform => new[] { Depth, Width, WallThickness };
        public static Binding[] SymmetricTransform => NoTransform;

        /// <summary>The dimension seen on a section turned by the degrees: a quarter turn swaps depth and width.</summary>
        public Binding rotated(int degreesClockwise) => System.Math.Round(degreesClockwise / 90.0) % 2 == 0 ? this : this == Depth ? Width : this == Width ? Depth : this;
        /// <summary>The section's dimension the binding is, by its drawing name (none for others).</summary>
        public CrossSectionModel.FieldType? field => this == Depth ? CrossSectionModel.FieldType.H : this == Width ? CrossSectionModel.FieldType.B
            : this == WallThickness ? CrossSectionModel.FieldType.B2 : this == H2 ? CrossSectionModel.FieldType.H2 : null;
        /// <summary>The bindings a value written to this dimension goes to.</summary>
        public Binding[] PossibleBindings() => new[] { this };
        /// <summary>Whether the dimension is a diameter (of a round section).</summary>
        public bool IsDiameter => propertyKeys.Contains(shape_property_key.inner_diameter);

        static Binding dimension(string key, params shape_property_key[] keys)
        {
            Binding[] of(CrossSectionModel m) => CrossSectionBindings.of(m)?.getBindings().Where(b => b.propertyKeys.Any(keys.Contains)).ToArray() ?? new Binding[0];
            return new Binding(key, keys, m => of(m).FirstOrDefault()?.getter(m) ?? default, (m, v) => { foreach (var b in of(m)) b.write(m, v); });
        }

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

    static class BindingWrites
    {
        /// <summary>Writes the dimension given in m.</summary>
        public static void setter(this Binding binding, CrossSectionModel model, double metres) => binding.write(model, value_with_units.fromDouble(metres, LengthUnits.Meter.key));
    }
}
