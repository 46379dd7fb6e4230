using System;
using jalrofen.app;
using jalrofen.core.config;
using jalrofen.drawing;

namespace jalrofen.view
{
    /// <summary>
    /// A screen: creates its view of type T, styles it, wires its events while it is shown and sizes it to the
    /// native controller that hosts it. Build: create(), then initView(); onAppear: viewWillAppear() and
    /// wireEvents(); onDisappear: unwireEvents().
    /// </summary>
    abstract class PortableController<T> : IPortableController where T : class, IPortableView
    {
        public T view { get; set; }
        public T viewModel => view;
        public IPortableView portableView => view;
        public INativeController native { get; set; }
        public user_context userContext { get; set; }
        public user_context contextData => userContext;
        public user_context slate => userContext;
        public object context { get; set; }
        public activity_props props { get; set; }
        public activity_props appearanceProperties => props;
        /// <summary>The native controller while the screen is part of the navigation.</summary>
        public object screenGraph => native;
        public bool isValid { get; set; }
        public bool isRemoved { get; private set; }
        public virtual bool releaseResourcesWhenViewDisappears => false;

        public virtual void create() { view = Activator.CreateInstance<T>(); }
        public virtual void initView() { view.style(); }
        public virtual void viewWillAppear() { }
        public virtual void wireEvents() { view.wireEvents(); }
        public virtual void unwireEvents() { view.unwireEvents(); }
        public virtual void deviceShaken() { }
        public virtual void onUpdateViewModel() { }

        public void Build(double width, bool layout)
        {
            if (view == null) {
                create();
                view.createIfNeeded();
                initView();
                native?.addSubviews(new[] { view.native() });
                view.movedTo(null); // the view joined its screen: its parent changed
            }
            var device = Platform.Current.Device;
            view.frame = new rectangle(0, 0, width, device.MainScreenHeight / device.DeviceScreenScale);
            if (layout) view.relayout();
        }

        public void onAppear()
        {
            viewWillAppear();
            wireEvents();
        }

        public void onDisappear() => unwireEvents();
        public void onShake() => deviceShaken();
        public virtual void onSpecial(SpecialKey[] keys) { }
        public virtual void onHardwareBackButton() { }
        public void themeDidChange() => view?.invalidate();
    }
}
