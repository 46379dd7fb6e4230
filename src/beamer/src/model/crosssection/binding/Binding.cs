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
        /// <summary>The dimensions the section editor writes; a symmetric kind keeps its symmetry in its own bindings.</summary>
        public static Binding[] NoTransform => new[] { Depth, Width, WallThickness };
        public static Binding[] SymmetricTransform => NoTransform;

        static Binding dimension(string key, params shape_property_key[] keys)
        {
            Binding of(CrossSectionModel m) => CrossSectionBindings.of(m)?.getBindings().FirstOrDefault(b => b.propertyKeys.Any(keys.Contains));
            return new Binding(key, keys, m => of(m)?.getter(m) ?? default, (m, v) => of(m)?.write(m, v));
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
}
