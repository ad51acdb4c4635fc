/*
 * Carries one board touch: its location as both a Xamarin.Forms Point and a SkiaSharp point, plus
 * the touch action type.
 */
using System;
using RALTABEX.Xamarin.WordSearch.Enums;
using SkiaSharp;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.CustomEventArgs
{
    internal class BoardTouchEventArgs : EventArgs
    {
        public Point Location { get; set; }

        public SKPoint SKPointLocation { get; set; }

        public BoardTouchAction ActionType { get; set; }
    }
}
