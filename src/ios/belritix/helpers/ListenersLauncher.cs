/*
 * Batches actions queued on the main thread and runs them all together on a later run-loop pass,
 * using a one-shot NSTimer with a zero interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Foundation;
using UIKit;

namespace jalrofen.view {
    internal class ListenersLauncher {
        private readonly List<Action> listeners = new List<Action>();

        public void enqueueListenerFromMainThread(Action a) {
            bool wasEmpty = listeners.Count == 0;
            listeners.Add(a);
            // Only the first action into an empty queue schedules the timer. Later actions join
            // the batch that timer will run.
            if (wasEmpty) {
                NSTimer.CreateScheduledTimer(interval: 0, repeats: false, handler: delegate(NSTimer obj) {
                    Action[] listenersClone;
                    // The queue is copied and cleared before anything runs. An action that queues
                    // another therefore starts a new batch and a new timer, rather than changing
                    // the list being iterated.
                    listenersClone = listeners.ToArray();
                    listeners.Clear();
                    foreach (Action l in listenersClone) {
                        l();
                    }
                });
            }
        }

        public void listenersWrapperFromMainThread(Action wrapped) {
            enqueueListenerFromMainThread(wrapped);
        }
    }
}
