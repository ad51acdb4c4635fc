/*
 * Base for SkiaSharp renderers: subclasses supply painting and touch handling, and Refresh raises
 * RefreshRequested with this renderer as sender, so a listener can redraw.
 */
using RALTABEX.Xamarin.WordSearch.Controls.Renderers.Interfaces;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;

namespace RALTABEX.Xamarin.WordSearch.Controls.Renderers.Implementations
{
    internal abstract class RendererBase : IRenderer
    {
        public event EventHandler RefreshRequested;

        public abstract void PaintSurface(SKCanvasRenderView view, SKSurface surface, SKImageInfo info);

		public virtual void Refresh()
		{
			OnRefreshRequested(System.EventArgs.Empty);
		}

		protected void OnRefreshRequested(EventArgs e)
		{
			RefreshRequested?.Invoke(this, e);
		}

		public abstract void Touch(SKCanvasRenderView view, SKTouchEventArgs e);
	}
}
