/*
 * A generic drop-down button that labels itself with the current pick and, when clicked, opens a
 * native option list built from the tuples given to options. The options setter shows the first
 * tuple at once and installs the click handler. That handler's callback stores the chosen value,
 * relabels the button, calls any onValueSelected callback, then raises selectedItemChanged.
 * setValue sets a value from code instead. create sets up the optional left icon, and the scroller
 * hook clears native focus when an interaction begins.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using jalrofen.drawing;
using jalrofen.layouting;
using jalrofen.model;
using jalrofen.model.config;
using jalrofen.text;
using jalrofen.vectors;

namespace jalrofen.view.components {
    internal class Dropdown<T> : LabelButtonUIViewEx {
        private Action<T> onValueSelectedVariable;

        private T selectedValue;

        /// <summary>
        /// When true, the private value setter leaves text alone, because the label then comes from
        /// a tuple rather than from ToString.
        /// </summary>
        private bool hasValueSelected = false;
        private bool hasIcon = false;

        /// <summary>Whether the options are showing (picked from), and the event of a new pick.</summary>
        public bool isInFocus { get; private set; }
        public event Action selectedItemChanged;

        public (T, string, string, bool)[] options {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // An empty array returns early, so the previous value, text and click handler stay
                // in place.
                if (value.Length < 1) {
                    return;
                }

                var option = value.FirstOrDefault();

                this.value = option.Item1;
                hasValueSelected = true;
                // This line runs after the value setter, so the tuple's label replaces any
                // ToString text that setter may have written.
                text = option.Item2;

                this.onClick = scr => {
                    isInFocus = true;
                    // Inside this handler, value is the array passed to options and captured by
                    // the closure, so a later options assignment replaces the handler rather than
                    // changing this list.
                    Native.showOptions(
                        null,
                        $"Select an option",
                        value.Select(o => (o.Item1, o.Item2)).ToArray(),
                        false,
                        native(),
                        x => {
                            this.value = x;
                            hasValueSelected = true;
                            // Matching uses Equals and takes the first hit, so duplicate values
                            // show the first tuple's label. LINQ First throws if nothing matches.
                            text = value.First(o => Equals(o.Item1, x)).Item2;
                            if (null != onValueSelectedVariable) {
                                onValueSelectedVariable(x);
                            }
                            isInFocus = false;
                            selectedItemChanged?.Invoke();
                        }
                    );
                };
            }
        }

        public Action<T> onValueSelected {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => onValueSelectedVariable = value;
        }

        private T value {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                selectedValue = value;
                // For example, setValue(5) with no earlier pick shows "5", and a null value shows
                // an empty string.
                if (false == hasValueSelected) {
                    text = value?.ToString() ?? string.Empty;
                }
            }
        }

        public bool isIcon {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => hasIcon = value;
        }

        public bool isReadOnly {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                setEnabled(!value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void create() {
            base.create();

            // The flag is read only here, so isIcon must be set before create runs.
            if (true == hasIcon) {
                iconLeft.name = "arrow";
                iconLeft.show();
                iconLeft.parentLayoutData = new FlexLayout.Child(
                    basis: new jalrofen.common_unit.number(22),
                    padding: new common_unit.padding(
                        new common_unit.number(2)
                    ),
                    margin: new common_unit.padding(
                        new common_unit.number(5),
                        new common_unit.number(5),
                        new common_unit.number(5),
                        new common_unit.number(5)
                    )
                );
            }
            else {
                iconLeft.hide();
            }
            iconRight.hide();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void wireEvents() {
            base.wireEvents();
            scroller.onDoingBeginInteraction += onScroll;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unwireEvents() {
            base.unwireEvents();
            scroller.onDoingBeginInteraction -= onScroll;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onScroll(IPortableView sender) {
            Native.clearNativeFocus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setValue(T value) {
            // Clearing the flag makes the label follow ToString. The callback fires here, but
            // selectedItemChanged is not raised.
            hasValueSelected = false;
            this.value = value;
            if (null != onValueSelectedVariable) {
                onValueSelectedVariable(value);
            }
        }
    }
}
