/*
 * Draws a selection overlay with SkiaSharp: the path in progress plus every confirmed line, each
 * line in its own color. Colors come from a shuffled hex list. The current color paints the
 * in-progress path and is handed to a line in AddFinishedLine, after which the next color is
 * taken. Touch converts pixel positions to view units using the image info that PaintSurface
 * stores, then raises OnTouch.
 */
using RALTABEX.Xamarin.WordSearch.Configurations;
using RALTABEX.Xamarin.WordSearch.Models;
using System.Collections.Generic;
using System;
using Xamarin.Forms;
using RALTABEX.Xamarin.WordSearch.CustomEventArgs;
using RALTABEX.Core.Extensions;
using System.Linq;
using RALTABEX.Xamarin.WordSearch.Controls.Renderers.Interfaces;
using SkiaSharp.Views.Forms;
using SkiaSharp;

namespace RALTABEX.Xamarin.WordSearch.Controls.Renderers.Implementations
{
    internal class BoardRenderer : RendererBase, IBoardRenderer
    {
        private SKImageInfo _imageInfo;
        private SKColor _currentColor;
        public event EventHandler<BoardTouchEventArgs> OnTouch;

        public SKPath PathInProgress { get; set; }
        public bool IsRecalculationNeeded { get; set; }

        /// <summary>
        /// An alpha of 160 out of 255 keeps lines partly transparent, so the cells beneath show
        /// through.
        /// </summary>
        private const byte Alpha = 160;

        private SKPaint PathInProgressPaint = new SKPaint
        {
            Style = SKPaintStyle.Stroke,
            StrokeCap = SKStrokeCap.Round,
            StrokeJoin = SKStrokeJoin.Round,
            StrokeWidth = Constants.PolylineWidth
        };

        private SKPaint FinishedPathPaint = new SKPaint
        {
            Style = SKPaintStyle.Stroke,
            StrokeCap = SKStrokeCap.Round,
            StrokeJoin = SKStrokeJoin.Round,
            StrokeWidth = Constants.PolylineWidth
        };

        private List<BoardLine> _finishedBoardLines = new List<BoardLine>();

        private List<string> _colorsInHex = new()
        {
            "#77dd77",
            "#836953",
            "#89cff0",
            "#99c5c4",
            "#9adedb",
            "#aa9499",
            "#aaf0d1",
            "#b2fba5",
            "#b39eb5",
            "#bdb0d0",
            "#bee7a5",
            "#befd73",
            "#c1c6fc",
            "#c6a4a4",
            "#c8ffb0",
            "#cb99c9",
            "#cef0cc",
            "#cfcfc4",
            "#d6fffe",
            "#d8a1c4",
            "#dea5a4",
            "#deece1",
            "#dfd8e1",
            "#e5d9d3",
            "#e9d1bf",
            "#f49ac2",
            "#f4bfff",
            "#fdfd96",
            "#ff6961",
            "#ff964f",
            "#ff9899",
            "#ffb7ce",
            "#ca9bf7",
        };

        public BoardRenderer()
        {
            // Shuffling once per renderer gives each board its own color order; the first color is
            // taken at once so a path in progress always has one.
            _colorsInHex.Shuffle();
            _currentColor = TakeNextColor();
        }

        public override void PaintSurface(SKCanvasRenderView view, SKSurface surface, SKImageInfo info)
		{
			var canvas = surface.Canvas;
			canvas.Clear();

			_imageInfo = info;

			// Ratio of canvas pixels to view units: a 1080-pixel surface on a 360-unit view gives
			// 3, so paths stored in view units draw at the right size.
			var scale = info.Width / (float)view.Width;
			canvas.Scale(scale);

			if (PathInProgress is not null)
			{
				// Width is reassigned on every draw because FontSize may have changed since the
				// paint was built, when it could still have been 0.
				PathInProgressPaint.StrokeWidth = Constants.PolylineWidth;
				PathInProgressPaint.Color = _currentColor;
				canvas.DrawPath(PathInProgress, PathInProgressPaint);
			}

			if (_finishedBoardLines.Any())
			{
                foreach (var line in _finishedBoardLines)
                {
					FinishedPathPaint.StrokeWidth = Constants.PolylineWidth;
					FinishedPathPaint.Color = line.Color;
					canvas.DrawPath(line.SKPath, FinishedPathPaint);
				}
			}
		}

		public void AddFinishedLine(BoardLine line)
		{
			// The line keeps the color shown while dragging, then a fresh color is drawn for the
			// next selection.
			line.Color = _currentColor;
            _currentColor = TakeNextColor();
            _finishedBoardLines.Add(line);
        }

		public override void Touch(SKCanvasRenderView view, SKTouchEventArgs e)
		{
            // Inverse of the paint scale: with a view width of 360 and an image width of 1080,
            // coef is one third, so a touch at pixel 300 maps to 100 view units.
            var coef = view.Width / _imageInfo.Width;
			var x = coef * e.Location.X;
			var y = coef * e.Location.Y;
			// Marking the event handled makes SkiaSharp keep delivering the rest of the gesture,
			// such as moves and the release.
			e.Handled = true;
			var args = new BoardTouchEventArgs
			{
                SKPointLocation = e.Location,
                Location = new Point(x, y),
				ActionType = GetActionType(e.ActionType),
			};

			OnTouchEvent(view, args);
		}

		protected virtual void OnTouchEvent(object sender, BoardTouchEventArgs args)
		{
			OnTouch?.Invoke(sender, args);
		}

        private Enums.BoardTouchAction GetActionType(SKTouchAction actionType)
		{
			switch (actionType)
			{
				case SKTouchAction.Cancelled:
					return Enums.BoardTouchAction.Cancelled;
				case SKTouchAction.Entered:
					return Enums.BoardTouchAction.Entered;
				case SKTouchAction.Exited:
					return Enums.BoardTouchAction.Exited;
				case SKTouchAction.Moved:
					return Enums.BoardTouchAction.Moved;
				case SKTouchAction.Pressed:
					return Enums.BoardTouchAction.Pressed;
				case SKTouchAction.Released:
					return Enums.BoardTouchAction.Released;
                default:
                    return Enums.BoardTouchAction.WheelChanged;
            }
		}

        /// <summary>
        /// Removes the first remaining color and returns it with the shared alpha; a string that
        /// fails to parse falls back to red.
        /// </summary>
        private SKColor TakeNextColor()
        {
            var color = _colorsInHex.First();
            _colorsInHex.RemoveAt(0);
            if (SKColor.TryParse(color, out var skColor))
            {
                return skColor.WithAlpha(Alpha);
            }
            else
            {
                return Color.Red.ToSKColor().WithAlpha(Alpha);
            }
        }
    }
}
