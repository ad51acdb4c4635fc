/*
 * Contract for an object that paints a canvas view, handles its touches, and asks for a redraw
 * through RefreshRequested when Refresh is called.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;

namespace RALTABEX.Xamarin.WordSearch.Controls.Renderers.Interfaces
{
    internal interface IRenderer
    {
        event EventHandler RefreshRequested;

        void PaintSurface(SKCanvasRenderView view, SKSurface surface, SKImageInfo info);
        void Refresh();
        void Touch(SKCanvasRenderView view, SKTouchEventArgs e);
    }
}
