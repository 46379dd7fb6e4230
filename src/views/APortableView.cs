using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using jalrofen.app;
using jalrofen.drawing;
using jalrofen.vectors;

namespace jalrofen.view
{
    /// <summary>
    /// The base of every portable view. A view keeps its frame and children in portable code; the platform's
    /// UIFramework creates its native view (of kind T) on first use, and the native view calls back to lay it
    /// out (LayoutSubviews), paint it (paint/Draw) and hand it touches.
    /// Lifecycle: create() once, when the view first joins a tree; style(), wireEvents() and unwireEvents()
    /// as its parent or controller decides.
    /// </summary>
    abstract class APortableView<T> : IPortableView where T : class, INativeView
    {
        readonly List<IPortableView> _children = new List<IPortableView>();
        IPortableView _parent;
        rectangle _frame;
        color _background;
        bool _hidden;
        bool _created;
        T _nativeView;

        public T nativeView => _nativeView;
        INativeView IPortableView.nativeView => _nativeView;

        /// <summary>The native view, created through the platform's UIFramework the first time it is asked for.</summary>
        public INativeView native()
        {
            if (_nativeView != null) return _nativeView;
            _nativeView = Platform.Current.UIFramework.createNativeView<T>(null);
            _nativeView.portableView = this;
            _nativeView.frame = _frame;
            _nativeView.hidden = _hidden;
            _nativeView.backgroundColor = _background;
            if (_children.Count > 0)
                _nativeView.addSubviews(_children.Select(c => c.native()).ToArray());
            return _nativeView;
        }

        /// <summary>Runs the action on the native (main) thread, against the native view (created first if need be).</summary>
        public void runInNativeThreadIfThereIsOne(Action action) { native(); Platform.Current.UIFramework.runOnMainThread(action); }
        /// <summary>Runs the action now, in the portable view, once its native view exists.</summary>
        public void runInView(Action action) { native(); action(); }

        public IPortableView Parent {
            get => _parent;
            set {
                if (ReferenceEquals(_parent, value)) return;
                _parent?.removeSubview(this);
                value?.addSubview(this);
            }
        }

        void IPortableView.movedTo(IPortableView parent)
        {
            _parent = parent;
            if (parent != null) createIfNeeded();
        }

        /// <summary>Runs create() the first time the view joins a tree or its controller builds it.</summary>
        public void createIfNeeded()
        {
            if (_created) return;
            _created = true;
            create();
        }

        public IPortableView[] children => _children.ToArray();
        public IPortableView[] subviews => children;

        public void addSubview(IPortableView view)
        {
            if (view.Parent is { } old && !ReferenceEquals(old, this)) old.removeSubview(view);
            if (!_children.Contains(view)) _children.Add(view);
            view.movedTo(this);
            if (_nativeView != null) _nativeView.addSubviews(new[] { view.native() });
            setNeedsLayout();
        }

        public void AddSubview(IPortableView view) => addSubview(view);

        public void removeSubview(IPortableView view)
        {
            if (!_children.Remove(view)) return;
            view.movedTo(null);
            if (_nativeView != null && view.nativeView != null) _nativeView.removeSubview(view.nativeView);
        }

        public void clearChildren()
        {
            foreach (var c in children) removeSubview(c);
        }

        public rectangle frame {
            get => _frame;
            set {
                var resized = value.size != _frame.size;
                _frame = value;
                if (_nativeView != null) _nativeView.frame = value;
                if (resized) setNeedsLayout();
            }
        }
        public rectangle Frame { get => frame; set => frame = value; }
        /// <summary>The frame moved to the origin: what the view lays its children out in.</summary>
        public rectangle bounds => new rectangle(0, 0, _frame.width, _frame.height);

        public void place(double x, double y, double width, double height) => frame = new rectangle(x, y, width, height);

        public color Background {
            get => _background;
            set { _background = value; if (_nativeView != null) _nativeView.backgroundColor = value; }
        }

        public bool hidden {
            get => _hidden;
            set { _hidden = value; if (_nativeView != null) _nativeView.hidden = value; }
        }

        public virtual void create() { }
        public virtual void style() { }
        /// <summary>Base: has the native view listen to its events (and stop).</summary>
        public virtual void wireEvents() => _nativeView?.wireEvents();
        public virtual void unwireEvents() => _nativeView?.unwireEvents();
        public virtual void LayoutSubviews() { }
        public virtual void paint(IGraphics g) { }
        public virtual void Draw(IGraphics g) => paint(g);

        public void draw(IGraphics g) => Draw(g);
        public void relayout() => LayoutSubviews();
        public void safeRelayout()
        {
            try { LayoutSubviews(); }
            catch (Exception e) { Console.WriteLine($"{GetType().Name}.LayoutSubviews: {e.Message}"); }
        }

        /// <summary>Asks for a new layout pass (the native view calls LayoutSubviews back).</summary>
        public void setNeedsLayout() => _nativeView?.relayout();
        public void SetNeedsLayout() => setNeedsLayout();
        /// <summary>Asks for a new paint of this view and its children.</summary>
        public virtual void invalidate() => _nativeView?.invalidate();
        public void setNeedsDisplay() => invalidate();

        public view_bindings bindings() => new view_bindings(new bindings.IosInput());

        protected virtual void touchesBegan(touch_args args) { }
        protected virtual void touchesMoved(touch_args args) { }
        protected virtual void touchesEnded(touch_args args) { }
        protected virtual void touchesCancelled(touch_args args) { }

        void IPortableView.touched(touch_phase phase, touch_args args)
        {
            switch (phase) {
                case touch_phase.began: touchesBegan(args); break;
                case touch_phase.moved: touchesMoved(args); break;
                case touch_phase.ended: touchesEnded(args); break;
                default: touchesCancelled(args); break;
            }
        }
    }
}
