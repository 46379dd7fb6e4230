using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;
using jalrofen.app;
using jalrofen.core.config;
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
        protected rectangle _frame;
        color _background;
        bool _hidden;
        bool _created;
        T _nativeView;

        public T nativeView => _nativeView;
        INativeView IPortableView.nativeView => _nativeView;

        public INativeView View => native();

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

        public IPortableView parent { get => Parent; set => Parent = value; }
        public IPortableView superview => Parent;

        void IPortableView.movedTo(IPortableView parent)
        {
            _parent = parent;
            if (parent != null) createIfNeeded();
            emit(events.parent_changed);
        }

        /// <summary>Runs create() the first time the view joins a tree or its controller builds it.</summary>
        public void createIfNeeded()
        {
            if (_created) return;
            _created = true;
            create();
        }

        public IPortableView[] children => _children.ToArray();
        /// <summary>The views the view is made of: its children.</summary>
        protected IEnumerable<IPortableView> ListMemberViews() => _children;
        public IPortableView[] subviews => children;
        public IPortableView[] nestedPortableViews => children;

        public void addSubview(IPortableView view)
        {
            if (view.Parent is { } old && !ReferenceEquals(old, this)) old.removeSubview(view);
            if (!_children.Contains(view)) _children.Add(view);
            view.movedTo(this);
            if (_nativeView != null) _nativeView.addSubviews(new[] { view.native() });
            setNeedsLayout();
        }

        public void AddSubview(IPortableView view) => addSubview(view);
        public void addChild(IPortableView view) => addSubview(view);
        public void insert(IPortableView view) => addSubview(view);
        public void add(params IPortableView[] views) { foreach (var v in views) addSubview(v); }
        public void AddSubviews(params IPortableView[] views) => add(views);
        public void addChildren(params IPortableView[] views) => add(views);

        public void removeSubview(IPortableView view)
        {
            if (!_children.Remove(view)) return;
            view.movedTo(null);
            if (_nativeView != null && view.nativeView != null) _nativeView.removeSubview(view.nativeView);
        }

        public void removeChild(IPortableView view) => removeSubview(view);
        public IPortableView[] GetChildrenExcluding(IPortableView view) => _children.Where(c => !ReferenceEquals(c, view)).ToArray();

        public void clearChildren()
        {
            foreach (var c in children) removeSubview(c);
        }

        /// <summary>Moves the child in front of its siblings, in the portable order and on screen.</summary>
        public void BringSubviewToFront(IPortableView view)
        {
            if (!_children.Remove(view)) return;
            _children.Add(view);
            if (_nativeView != null) _nativeView.addSubviews(new[] { view.native() });
        }

        /// <summary>Moves this view in front of its siblings.</summary>
        public void BringToFront() => _parent?.BringSubviewToFront(this);

        /// <summary>Sends the given children that match behind all other children.</summary>
        public void lowerArrayAt(IPortableView[] views, Func<IPortableView, bool> lower)
        {
            var lowered = views.Where(v => _children.Contains(v) && lower(v)).ToList();
            if (lowered.Count == 0) return;
            var rest = _children.Except(lowered).ToList();
            _children.Clear();
            _children.AddRange(lowered.Concat(rest));
            if (_nativeView != null) _nativeView.addSubviews(rest.Select(c => c.native()).ToArray());
        }

        /// <summary>Adds as children the view's own fields that hold portable views, creating those left empty.</summary>
        public void addChildPortableViewsFromProperties()
        {
            for (var type = GetType(); type != null && type != typeof(APortableView<T>); type = type.BaseType) {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (!typeof(IPortableView).IsAssignableFrom(field.FieldType)) continue;
                    var view = (IPortableView)field.GetValue(this);
                    if (view == null && !field.FieldType.IsAbstract && !field.FieldType.IsInterface && field.FieldType.GetConstructor(Type.EmptyTypes) != null) {
                        view = (IPortableView)Activator.CreateInstance(field.FieldType);
                        field.SetValue(this, view);
                    }
                    if (view != null) addSubview(view);
                }
            }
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
        public rectangle bounds { get => moveframeToOrigin(_frame); set => frame = _frame.withSize(value.width, value.height); }
        public rectangle Bounds => bounds;
        public rectangle BoundsRect => bounds;
        public rectangle moveframeToOrigin(rectangle f) => new rectangle(0, 0, f.width, f.height);

        public double x { get => _frame.x; set => frame = _frame.withPosition(value, _frame.y); }
        public double y { get => _frame.y; set => frame = _frame.withPosition(_frame.x, value); }
        public double width { get => _frame.width; set => frame = _frame.withWidth(value); }
        public double height { get => _frame.height; set => frame = _frame.withHeight(value); }
        public Vector size { get => _frame.size; set => frame = new rectangle(_frame.origin, value); }

        public double left => _frame.left;
        public double top => _frame.top;

        public void place(double x, double y, double width, double height) => frame = new rectangle(x, y, width, height);
        public void layout(rectangle r) => frame = r;
        /// <summary>Places the view at the position, with the size given or the one it has.</summary>
        public void layoutAt(Vector position, Vector? size) => frame = new rectangle(position, size ?? _frame.size);

        /// <summary>The width the view takes when its parent lays it out in a column, and the height of a row.</summary>
        public double columnWidth { get; set; }
        /// <summary>What the view's back button does, where it has one (a results page's diagram goes back to the design).</summary>
        public System.Action onBackButton { get; set; }
        public double rowHeight { get; set; }

        /// <summary>The size the view would take within the given space; it fills the space unless it knows better.</summary>
        public virtual Vector preferredSize(double width, double height, IGraphics g) => new Vector(width, height);

        /// <summary>Screen points to pixels.</summary>
        public double ViewContentScaleFactor => Platform.Current.Device.DeviceScreenScale;
        public double density => ViewContentScaleFactor;

        /// <summary>The iOS UI framework, for what only it offers (option sheets).</summary>
        protected static NativeIosUIFramework Native => NativeIosUIFramework.Current;

        public user_context userContext { get; set; }
        theme? themeSet;
        /// <summary>The theme set on the view, else its user's, else the current one.</summary>
        public theme theme { get => themeSet ?? userContext?.theme ?? theme.current; set => themeSet = value; }

        public color Background {
            get => _background;
            set { _background = value; if (_nativeView != null) _nativeView.backgroundColor = value; }
        }
        public color background { get => Background; set => Background = value; }
        public color BackgroundColor { get => Background; set => Background = value; }
        public color backgroundColor { get => Background; set => Background = value; }

        public bool hidden {
            get => _hidden;
            set { _hidden = value; if (_nativeView != null) _nativeView.hidden = value; }
        }
        public bool Hidden { get => hidden; set => hidden = value; }
        /// <summary>Whether the view paints all of its frame (nothing behind it shows through).</summary>
        public bool Opaque { get; set; }
        /// <summary>Whether children hidden behind opaque siblings may be left unpainted.</summary>
        public bool SubviewOcclusionEnabled { get; set; }
        public bool isVisible { get => !hidden; set => hidden = !value; }
        public bool visible { get => isVisible; set => isVisible = value; }
        public void hide() => hidden = true;
        public void show() => hidden = false;
        public void unhide() => show();

        public virtual void create() { }
        public virtual void style() { }
        /// <summary>Run by the controller after style(), when the screen is built.</summary>
        public virtual void initView() { }
        /// <summary>Base: has the native view listen to its events (and stop).</summary>
        public virtual void wireEvents() => _nativeView?.wireEvents();
        public virtual void unwireEvents() => _nativeView?.unwireEvents();
        public virtual void LayoutSubviews() { }
        public virtual void paint(IGraphics g) { }
        public virtual void Draw(IGraphics g) => paint(g);

        /// <summary>Paints over the view, after the view itself: graphics, x, y, width, height.</summary>
        public Action<IGraphics, double, double, double, double> layer;

        public void draw(IGraphics g)
        {
            Draw(g);
            layer?.Invoke(g, 0, 0, width, height);
        }
        public void relayout()
        {
            LayoutSubviews();
            emit(events.updated);
        }
        public void forceLayout() => relayout();

        /// <summary>Called when the view's model changed: the view reads it again, then lays out and paints anew.</summary>
        public virtual void onUpdateViewModel()
        {
            tryUpdateViewModel();
            setNeedsLayout();
            invalidate();
        }
        protected virtual void tryUpdateViewModel() { }
        public void safeRelayout()
        {
            try { relayout(); }
            catch (Exception e) { Console.WriteLine($"{GetType().Name}.LayoutSubviews: {e.Message}"); }
        }

        /// <summary>Asks for a new layout pass (the native view calls LayoutSubviews back).</summary>
        public void setNeedsLayout() => _nativeView?.relayout();
        public void dirtyLayout() => setNeedsLayout();
        /// <summary>Lays the view out now.</summary>
        public void layoutSubviews() => relayout();

        /// <summary>Steps the value from one number to another over the seconds (30 steps a second), handing each to the step;
        /// the first step gets the interpolation, to hang what follows its end on.</summary>
        public void interpolateDoubles(double from, double to, double seconds, Action<ValueInterpolation, double> step)
        {
            var interpolation = new ValueInterpolation();
            var steps = Math.Max(1, (int)Math.Round(seconds * 30));
            step(interpolation, from);
            for (var i = 1; i <= steps; i++) {
                var value = from + (to - from) * i / steps;
                var last = i == steps;
                setTimeout(seconds * i / steps, () => { step(null, value); if (last) interpolation.onFinish.run(); });
            }
        }
        public void SetNeedsLayout() => setNeedsLayout();
        /// <summary>Asks for a new paint of this view and its children.</summary>
        public virtual void invalidate() => _nativeView?.invalidate();
        public void setNeedsDisplay() => invalidate();
        public void markDirty() => invalidate();

        /// <summary>Runs the action on the main thread after the given number of seconds.</summary>
        public void setTimeout(double seconds, Action action) => NSTimer.CreateScheduledTimer(seconds, false, _ => action());

        /// <summary>What the view tells its one-time listeners about (once).</summary>
        public static class events
        {
            public const string updated = "updated";
            public const string parent_changed = "parent_changed";
            public const string clicked = "clicked";
        }

        readonly Dictionary<string, List<Action<IPortableView>>> _onceHandlers = new Dictionary<string, List<Action<IPortableView>>>();

        /// <summary>Calls the handler the next time the view emits the event, then forgets it.</summary>
        public void once(string e, Action<IPortableView> handler)
        {
            if (!_onceHandlers.TryGetValue(e, out var list)) _onceHandlers[e] = list = new List<Action<IPortableView>>();
            list.Add(handler);
        }
        public void once(string e, Action handler) => once(e, _ => handler());

        protected void emit(string e)
        {
            if (!_onceHandlers.Remove(e, out var list)) return;
            foreach (var handler in list) handler(this);
        }

        /// <summary>Raised by a descendant that gave up input focus.</summary>
        public event Action<FocusableView> DescendantDidResign;

        /// <summary>Tells the ancestors that the focusable view gave up input focus.</summary>
        public void descendantDidResign(FocusableView sender)
        {
            DescendantDidResign?.Invoke(sender);
            _parent?.descendantDidResign(sender);
        }

        /// <summary>Focus left the sender: every focusable view below this one, other than the sender, gives up its interaction.</summary>
        public virtual void onClearPortableFocus(FocusableView sender)
        {
            foreach (var child in _children) {
                if (child is FocusableView f && !ReferenceEquals(f, sender)) f.triggerClearInteractionConditionally(sender);
                child.onClearPortableFocus(sender);
            }
        }

        /// <summary>This view and every one below it that is focusable and that the filter lets through give up their interaction.</summary>
        public void requestClearViewAndSubviewsOfInteraction(Func<FocusableView, bool> filter)
        {
            if (this is FocusableView f && filter(f)) f.triggerClearInteractionConditionally(null);
            foreach (var child in _children) child.requestClearViewAndSubviewsOfInteraction(filter);
        }

        public view_bindings bindings() => new view_bindings(new bindings.IosInput());

        protected virtual void touchesBegan(touch_args args) { }
        protected virtual void touchesMoved(touch_args args) { }
        protected virtual void touchesEnded(touch_args args) { }
        protected virtual void touchesCancelled(touch_args args) => touchesCancelled(args.location);
        protected virtual void touchesCancelled(Vector location) { }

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
