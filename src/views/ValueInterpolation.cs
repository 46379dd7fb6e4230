using System;

namespace jalrofen.view
{
    /// <summary>A running interpolation of a value: what it does when it has reached its target.</summary>
    class ValueInterpolation
    {
        public readonly ActionList onFinish = new ActionList();

        public class ActionList
        {
            Action actions;
            public void append(Action action) => actions += action;
            public void run() => actions?.Invoke();
        }
    }
}
