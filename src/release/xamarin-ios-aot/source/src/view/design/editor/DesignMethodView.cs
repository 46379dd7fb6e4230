using System;

using jalrofen.core;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.utils;
using jalrofen.utils.formatters;

using Newtonsoft.Json;

using ixsavo.view.design.controller;
using ixsavo.view.crosssections.summary;

using jalrofen.core.config;
using Color = jalrofen.drawing.color;

namespace ixsavo.view.design.editor
{
    internal class DesignMethodView : APortableView
    {
        theme _theme;
        public theme theme { set {} }

        PortableLabelView title;

        DesignationNamePropertyView usASD;
        DesignationNamePropertyView usLRFD;

        DesignationNamePropertyView eu;

        public string designMethod;

        Action<string> _onValueChanged;
        
        public Action<string> onValueChanged { set {} }

        public override void create () {}
        public override void style () {}

        public override void wireEvents () {}
        public override void unwireEvents () {}

        public override void LayoutSubviews () {}

        IPortableView[] _layoutChildren;
        IPortableView[] layoutChildren { set {} }

        double gap { get; }

        public override void onUpdateViewModel()
        {
        }

        void selectDesignMethod (string value) {}

        void onUsAsdTapped (IPortableView _view) { }
        void onUsLrfdTapped (IPortableView _view ) {}
        void onEuTapped (IPortableView _view ) {}

    }
}
