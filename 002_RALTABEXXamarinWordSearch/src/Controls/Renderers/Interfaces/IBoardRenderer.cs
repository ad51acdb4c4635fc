/*
 * Extends IRenderer with a touch event, a settable path drawn while a selection is in progress,
 * and a way to add a confirmed line.
 */
using RALTABEX.Xamarin.WordSearch.CustomEventArgs;
using RALTABEX.Xamarin.WordSearch.Models;
using SkiaSharp;
using System;

namespace RALTABEX.Xamarin.WordSearch.Controls.Renderers.Interfaces
{
    internal interface IBoardRenderer : IRenderer
    {
        event EventHandler<BoardTouchEventArgs> OnTouch;
        SKPath PathInProgress { get; set; }
        void AddFinishedLine(BoardLine line);
    }
}
