using System;
using RALTABEX.Core.MVVM.Xamarin.Factories;
using RALTABEX.PuzzleSudoku.Core.Services.Interfaces;
using RALTABEX.PuzzleSudoku.ViewModels;
using RALTABEX.Sudoku.Core.Enums;

namespace RALTABEX.PuzzleSudoku.Core.Services.Implementations
{
    /// <summary>
    /// Factory for game view model to create objects of difficulty games
    /// </summary>
    public class GameViewModelFactory : IGameViewModelFactory
    {
        /// <summary>
        /// Required. The constructor rejects null, so Create never meets a missing factory.
        /// </summary>
        private readonly IViewModelFactory viewModelFactory;

        /// <summary>
        /// Constructor of class
        /// </summary>
        /// <param name="viewModelFactory">Instance of view model factory</param>
        public GameViewModelFactory(
            IViewModelFactory viewModelFactory)
        {
            this.viewModelFactory = viewModelFactory ?? throw new ArgumentNullException("viewModelFactory");
        }

        /// <summary>
        /// Creates game view model instance by difficulty parameter
        /// </summary>
        /// <param name="difficulty">Game difficulty</param>
        /// <returns>Created game view model instance</returns>
        public GameViewModel Create(Difficulty difficulty)
        {
            // Same as passing a null parameter to the view model.
            return Create(difficulty, null);
        }


        /// <summary>
        /// Creates game view model instance by difficulty parameter
        /// </summary>
        /// <param name="difficulty">Game difficulty</param>
        /// <param name="parameter">Parameter for view model</param>
        /// <returns>Created game view model instance</returns>
        public GameViewModel Create(Difficulty difficulty, object parameter)
        {
            // Each difficulty maps to its own view model type. An added Difficulty value needs a
            // case here.
            switch (difficulty)
            {
                case Difficulty.Easy:
                    return viewModelFactory.Create<EasyGameViewModel>(parameter);
                case Difficulty.Medium:
                    return viewModelFactory.Create<MediumGameViewModel>(parameter);
                case Difficulty.Hard:
                    return viewModelFactory.Create<HardGameViewModel>(parameter);
                case Difficulty.Expert:
                    return viewModelFactory.Create<ExpertGameViewModel>(parameter);
                default:
                    // Unknown difficulty yields null, so callers must check the result before use.
                    return null;
            }
        }
    }
}
