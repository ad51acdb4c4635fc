/*
 * Tracks the hint marker for one control-panel number. The hint is visible only while it is filled
 * and while that number has appeared fewer than nine times. Filling it subscribes to
 * occurrence-count messages from ControlPanelViewModel through MessagingCenter, and unfilling
 * drops the subscription.
 */
using RALTABEX.Core.MVVM;
using RALTABEX.Sudoku.Core.Configurations;
using RALTABEX.Sudoku.Core.CustomEventArgs;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.ViewModels
{
    public class HintViewModel: ViewModelBase
    {
        private readonly int _number;
        private bool _isHintFilled;
        private ControlPanelNumberGridModel _controlPanelNumberGridModel;

        public HintViewModel(int number)
        {
            _number = number;
        }

        public bool IsHintFilled
        {
            get => _isHintFilled; 
            set
            {
                if (_isHintFilled == value)
                {
                    return;
                }

                if (Set(ref _isHintFilled, value))
                {
                    // Unsubscribing before any resubscribe means repeated toggling never leaves
                    // two handlers registered. Setting true subscribes anew, while setting false
                    // only unsubscribes.
                    MessagingCenter.Instance.Unsubscribe<ControlPanelViewModel, NumberOfOccuranceChangedEventArgs>(
                        this,Messages.NumberOfOccuranceChanged); 
                    if (value)
                    {
                        MessagingCenter.Instance.Subscribe<ControlPanelViewModel, NumberOfOccuranceChangedEventArgs>(
                            this, Messages.NumberOfOccuranceChanged,
                            (sender, args) =>
                            {
                                OnNumberOfOccuranceChanged(sender, args);
                            });
                    }
                    NotifyPropertyChanged(nameof(IsHintVisible));
                }
                NotifyPropertyChanged(nameof(IsHintFilled));
            }
        }

        private void OnNumberOfOccuranceChanged(ControlPanelViewModel sender,
            NumberOfOccuranceChangedEventArgs args)
        {
            // Messages for other numbers are ignored. A matching message stores the latest count
            // model and refreshes visibility.
            if (args.Number == _number)
            {
                _controlPanelNumberGridModel = args.ControlPanelNumberGridModel;
                NotifyPropertyChanged(nameof(IsHintVisible));
            }
        }

        public bool IsHintVisible => IsHintFilled && IsOccurencesLessThan9;

        public int Number => _number;

        /// <summary>
        /// With no message received yet, the count counts as below nine. A filled hint therefore
        /// stays visible at 8 occurrences and hides at 9.
        /// </summary>
        private bool IsOccurencesLessThan9 =>
            _controlPanelNumberGridModel == null || _controlPanelNumberGridModel.Occurences < 9;
    }
}
