using System;
using System.Collections.Generic;

namespace jalrofen.view
{
    /// <summary>A running animation of a number: the actions to run once it has reached its end.</summary>
    class interpolation : jalrofen.utils.ITransitionController
    {
        public readonly finish_actions onFinish = new finish_actions();

        public class finish_actions
        {
            readonly List<Action> actions = new List<Action>();
            public void append(Action action) => actions.Add(action);
            internal void run() { foreach (var action in actions.ToArray()) action(); actions.Clear(); }
        }
    }
}
