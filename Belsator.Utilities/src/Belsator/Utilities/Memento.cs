/*
 * Undo/redo history of an object that is edited in place (the formula of a new series). SetState
 * stores a copy after each edit and drops any redo states; GetAncestor and GetSuccessor step back
 * and forth and hand out a copy, so further edits leave the stored states alone. IsAncestor and
 * IsSuccessor tell whether a step is possible and are meant for binding the buttons' Enabled; each
 * also has its <name>Changed event, the form of change notice Mono's Binding listens to.
 */
using System;
using System.Collections.Generic;

namespace Belsator.Utilities
{
    public class Memento<T> : NotifyPropertyChangedBase where T : ICloneable
    {
        private readonly List<T> states = new List<T>();
        private int index = -1;

        public bool IsAncestor => index > 0;
        public bool IsSuccessor => index < states.Count - 1;

        public event EventHandler IsAncestorChanged;
        public event EventHandler IsSuccessorChanged;

        public void SetState(T state)
        {
            states.RemoveRange(index + 1, states.Count - index - 1);
            states.Add((T)state.Clone());
            index = states.Count - 1;
            OnStepChanged();
        }

        /// <summary>
        /// Without an earlier state this throws ArgumentOutOfRangeException and nothing changes.
        /// </summary>
        public T GetAncestor()
        {
            T state = states[index - 1];
            index--;
            OnStepChanged();
            return (T)state.Clone();
        }

        /// <summary>
        /// Without a later state this throws ArgumentOutOfRangeException and nothing changes.
        /// </summary>
        public T GetSuccessor()
        {
            T state = states[index + 1];
            index++;
            OnStepChanged();
            return (T)state.Clone();
        }

        private void OnStepChanged()
        {
            OnPropertyChanged(nameof(IsAncestor));
            OnPropertyChanged(nameof(IsSuccessor));
            IsAncestorChanged?.Invoke(this, EventArgs.Empty);
            IsSuccessorChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
