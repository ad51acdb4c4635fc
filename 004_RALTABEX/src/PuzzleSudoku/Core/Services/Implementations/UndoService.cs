/*
 * Last-in-first-out store of undo steps: Push appends a step, Undo applies and removes the newest
 * one, and Clear empties the list. After each change it refreshes all bound properties, which
 * keeps CanUndo current for the UI, and Push and Undo also raise StepPushed or StepRemoved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALTABEX.Core.MVVM;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;

namespace RALTABEX.PuzzleSudoku.Core.Services.Implementations
{
    public class UndoService : ViewModelBase, IUndoService
    {
        public event EventHandler StepRemoved;
        public event EventHandler StepPushed;

        private List<IUndoStep> steps = new List<IUndoStep>();

        public void Clear()
        {
            steps.Clear();
            // Clear raises neither step event, only the property notifications.
            NotifyAllPropertiesChanged();
        }

        public void Push(IUndoStep step)
        {
            // A null step is dropped and raises no event.
            if (step != null)
            {
                this.steps.Add(step);

                NotifyAllPropertiesChanged();
                OnStepPushed(EventArgs.Empty);
            }
        }

        public void Undo()
        {
            // With no steps nothing is undone, but the notifications and StepRemoved below still
            // fire.
            if (this.steps.Any())
            {
                var lastStep = this.steps.Last();
                // The step is applied before it is removed, so if SetOldValue throws, the step
                // stays on the list.
                lastStep.SetOldValue();
                this.steps.Remove(lastStep);
            }

            NotifyAllPropertiesChanged();
            OnStepRemoved(EventArgs.Empty);
        }

        public bool CanUndo
        {
            get { return this.steps.Any(); }
        }

        protected virtual void OnStepRemoved(EventArgs e)
        {
            StepRemoved?.Invoke(this, e);
        }

        protected virtual void OnStepPushed(EventArgs e)
        {
            StepPushed?.Invoke(this, e);
        }
    }
}
