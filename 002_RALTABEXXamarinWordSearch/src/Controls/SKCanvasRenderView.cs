/*
 * Connects a SkiaSharp canvas to a swappable IRenderer. The view subscribes to the current
 * renderer's RefreshRequested and passes each paint and touch on to it. The renderer never draws
 * on its own; it only asks for a redraw.
 */
using System;
using RALTABEX.Xamarin.WordSearch.Controls.Renderers.Interfaces;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Controls
{
    /// <summary>
    /// A canvas whose drawing and touches are handled by its Renderer; it redraws when the
    /// renderer asks for it.
    /// </summary>
    internal class SKCanvasRenderView : SKCanvasView
    {
        public static readonly BindableProperty RendererProperty =
            BindableProperty.Create(nameof(Renderer), typeof(IRenderer), typeof(SKCanvasRenderView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SKCanvasRenderView)bindable).OnRendererChanged((IRenderer)oldValue, (IRenderer)newValue));

        public IRenderer Renderer
        {
            get => (IRenderer)GetValue(RendererProperty);
            set => SetValue(RendererProperty, value);
        }

        private void OnRendererChanged(IRenderer oldRenderer, IRenderer newRenderer)
        {
            // Unsubscribing the old renderer stops it from invalidating this view after it has
            // been replaced.
            if (oldRenderer != null)
                oldRenderer.RefreshRequested -= RendererRefreshRequested;
            if (newRenderer != null)
                newRenderer.RefreshRequested += RendererRefreshRequested;
            // This redraws at once, so the new renderer paints without waiting for its first
            // request.
            InvalidateSurface();
        }

        private void RendererRefreshRequested(object sender, EventArgs e)
        {
            InvalidateSurface();
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            base.OnPaintSurface(e);
            Renderer?.PaintSurface(this, e.Surface, e.Info);
        }

        protected override void OnTouch(SKTouchEventArgs e)
        {
            base.OnTouch(e);
            // With a null renderer, paints and touches reach only the base class.
            Renderer?.Touch(this, e);
        }
    }
}
