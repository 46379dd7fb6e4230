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
