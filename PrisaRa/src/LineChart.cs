/*
 * Draws a line chart with SkiaSharp inside a Xamarin.Forms gesture view, and lets the user pan it
 * and pinch-zoom it. Two transparent canvases share one grid cell. The lower one paints gridlines,
 * labels, axes and borders, and the upper one paints each ChartData series clipped to the plot
 * area. Both paint handlers map data to canvas pixels as x0 + (value - Min) * step * zoom + pan,
 * with the mirrored form for Y, so the series stay aligned with the gridlines. Property changes go
 * through OnPropertyChanged, which restyles the paints, re-measures the label sizes that set the
 * margins, and invalidates the affected canvas. The gesture handlers change Zoom and Pan and
 * invalidate both canvases themselves.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using System.Windows.Input;
using SkiaSharp.Views.Forms;
using SkiaSharp;

namespace PrisaRa
{
    /// <summary>
    /// Bindable properties hold the ranges, styling, data and view state. All use two-way binding,
    /// so pan and zoom values set by gestures are pushed back to any bound source.
    /// </summary>
    public class LineChart : GestureView
    {
        // Default properties

        public static readonly BindableProperty MinXProperty = BindableProperty.Create("MinX", typeof(float), typeof(LineChart), 0f, BindingMode.TwoWay);
        /// <summary>
        /// The data range MinX..MaxX fills the plot width at zoom 1. Both draw handlers divide by
        /// MaxX - MinX, so the two must differ, and the same holds for MinY and MaxY.
        /// </summary>
        public static readonly BindableProperty MaxXProperty = BindableProperty.Create("MaxX", typeof(float), typeof(LineChart), 1f, BindingMode.TwoWay);

        public static readonly BindableProperty MinYProperty = BindableProperty.Create("MinY", typeof(float), typeof(LineChart), 0f, BindingMode.TwoWay);
        public static readonly BindableProperty MaxYProperty = BindableProperty.Create("MaxY", typeof(float), typeof(LineChart), 1f, BindingMode.TwoWay);

        public float MinX
        {
            get { return (float)GetValue(MinXProperty); }
            set { SetValue(MinXProperty, value); }
        }
        public float MaxX
        {
            get { return (float)GetValue(MaxXProperty); }
            set { SetValue(MaxXProperty, value); }
        }
        public float MinY
        {
            get { return (float)GetValue(MinYProperty); }
            set { SetValue(MinYProperty, value); }
        }
        public float MaxY
        {
            get { return (float)GetValue(MaxYProperty); }
            set { SetValue(MaxYProperty, value); }
        }

        /// <summary>
        /// Gridline positions in data units. At draw time each value is mapped through the current
        /// zoom and pan, and only those landing inside the plot get a line and a label; the others
        /// are skipped.
        /// </summary>
        public static readonly BindableProperty LabelValuesXProperty = BindableProperty.Create("LabelValuesX", typeof(float[]), typeof(LineChart), null, BindingMode.TwoWay);
        public static readonly BindableProperty LabelValuesYProperty = BindableProperty.Create("LabelValuesY", typeof(float[]), typeof(LineChart), null, BindingMode.TwoWay);
        /// <summary>
        /// Assigned straight to SKPaint.TextSize, so it is measured in canvas pixels rather than
        /// Forms units.
        /// </summary>
        public static readonly BindableProperty LabelsFontSizeProperty = BindableProperty.Create("LabelsFontSize", typeof(float), typeof(LineChart), 14f, BindingMode.TwoWay);
        public static readonly BindableProperty LabelsColorProperty = BindableProperty.Create("LabelsColor", typeof(Color), typeof(LineChart), Color.Black, BindingMode.TwoWay);
        public static readonly BindableProperty LabelsFontFamilyProperty = BindableProperty.Create("LabelsFontFamily", typeof(string), typeof(LineChart), null, BindingMode.TwoWay);

        /// <summary>
        /// Besides the stroke, AxisWidth moves the plot origin in both draw handlers and the chart
        /// rectangle used for gestures.
        /// </summary>
        public static readonly BindableProperty AxisWidthProperty = BindableProperty.Create("AxisWidth", typeof(float), typeof(LineChart), 2f, BindingMode.TwoWay);
        public static readonly BindableProperty AxisColorProperty = BindableProperty.Create("AxisColor", typeof(Color), typeof(LineChart), Color.Black, BindingMode.TwoWay);


        public static readonly BindableProperty GridLineWidthProperty = BindableProperty.Create("GridLineWidth", typeof(float), typeof(LineChart), 2f, BindingMode.TwoWay);
        public static readonly BindableProperty GridLineColorProperty = BindableProperty.Create("GridLineColor", typeof(Color), typeof(LineChart), Color.LightGray, BindingMode.TwoWay);

        /// <summary>
        /// Borders are the top and right edges of the plot; the axes cover the bottom and left.
        /// </summary>
        public static readonly BindableProperty BordersWidthProperty = BindableProperty.Create("BordersWidth", typeof(float), typeof(LineChart), 2f, BindingMode.TwoWay);
        public static readonly BindableProperty BordersColorProperty = BindableProperty.Create("BordersColor", typeof(Color), typeof(LineChart), Color.Black, BindingMode.TwoWay);


        public float[] LabelValuesX
        {
            get { return (float[])GetValue(LabelValuesXProperty); }
            set { SetValue(LabelValuesXProperty, value); }
        }
        public float[] LabelValuesY
        {
            get { return (float[])GetValue(LabelValuesYProperty); }
            set { SetValue(LabelValuesYProperty, value); }
        }
        public float LabelsFontSize
        {
            get { return (float)GetValue(LabelsFontSizeProperty); }
            set { SetValue(LabelsFontSizeProperty, value); }
        }
        public Color LabelsColor
        {
            get { return (Color)GetValue(LabelsColorProperty); }
            set { SetValue(LabelsColorProperty, value); }
        }
        public string LabelsFontFamily
        {
            get { return (string)GetValue(LabelsFontFamilyProperty); }
            set { SetValue(LabelsFontFamilyProperty, value); }
        }
        public float AxisWidth
        {
            get { return (float)GetValue(AxisWidthProperty); }
            set { SetValue(AxisWidthProperty, value); }
        }
        public Color AxisColor
        {
            get { return (Color)GetValue(AxisColorProperty); }
            set { SetValue(AxisColorProperty, value); }
        }
        public float GridLineWidth
        {
            get { return (float)GetValue(GridLineWidthProperty); }
            set { SetValue(GridLineWidthProperty, value); }
        }
        public Color GridLineColor
        {
            get { return (Color)GetValue(GridLineColorProperty); }
            set { SetValue(GridLineColorProperty, value); }
        }
        public float BordersWidth
        {
            get { return (float)GetValue(BordersWidthProperty); }
            set { SetValue(BordersWidthProperty, value); }
        }
        public Color BordersColor
        {
            get { return (Color)GetValue(BordersColorProperty); }
            set { SetValue(BordersColorProperty, value); }
        }

        // Data
        public static readonly BindableProperty ChartDatasProperty = BindableProperty.Create("ChartDatas", typeof(List<ChartData>), typeof(LineChart), null, BindingMode.TwoWay);
        /// <summary>
        /// Series are drawn in list order, later ones on top. Only assigning a different list
        /// raises OnPropertyChanged, so adding to or editing the current list does not trigger a
        /// repaint by itself.
        /// </summary>
        public List<ChartData> ChartDatas
        {
            get { return (List<ChartData>)GetValue(ChartDatasProperty); }
            set { SetValue(ChartDatasProperty, value); }
        }

        // Zoom
        public static readonly BindableProperty ZoomProperty = BindableProperty.Create("Zoom", typeof(float), typeof(LineChart), 1f, BindingMode.TwoWay);
        public static readonly BindableProperty MaxZoomProperty = BindableProperty.Create("MaxZoom", typeof(float), typeof(LineChart), 10f, BindingMode.TwoWay);
        public static readonly BindableProperty MinZoomProperty = BindableProperty.Create("MinZoom", typeof(float), typeof(LineChart), 0.1f, BindingMode.TwoWay);

        /// <summary>
        /// Scale factor applied on top of the MinX..MaxX mapping, where 1 shows the full range.
        /// Pinch gestures keep it within MinZoom..MaxZoom and the draw handlers clamp it again.
        /// Setting it causes no repaint, since OnPropertyChanged has no branch for it.
        /// </summary>
        public float Zoom
        {
            get { return (float)GetValue(ZoomProperty); }
            set { SetValue(ZoomProperty, value); }
        }
        public float MaxZoom
        {
            get { return (float)GetValue(MaxZoomProperty); }
            set { SetValue(MaxZoomProperty, value); }
        }
        public float MinZoom
        {
            get { return (float)GetValue(MinZoomProperty); }
            set { SetValue(MinZoomProperty, value); }
        }

        // Pan
        public static readonly BindableProperty PanXProperty = BindableProperty.Create("PanX", typeof(float), typeof(LineChart), 0f, BindingMode.TwoWay);
        public static readonly BindableProperty PanYProperty = BindableProperty.Create("PanY", typeof(float), typeof(LineChart), 0f, BindingMode.TwoWay);

        /// <summary>
        /// Offset of the zoomed content in canvas pixels. For Zoom of 1 or more, gestures keep it
        /// between -(Zoom - 1) times the chart width and 0. PanY is positive upward, the opposite
        /// of screen Y.
        /// </summary>
        public float PanX
        {
            get { return (float)GetValue(PanXProperty); }
            set { SetValue(PanXProperty, value); }
        }
        public float PanY
        {
            get { return (float)GetValue(PanYProperty); }
            set { SetValue(PanYProperty, value); }
        }

        // Label Formatter
        public static readonly BindableProperty XLabelFormatterProperty = BindableProperty.Create("XLabelFormatter", typeof(Func<float, string>), typeof(LineChart), null, BindingMode.TwoWay);
        public static readonly BindableProperty YLabelFormatterProperty = BindableProperty.Create("YLabelFormatter", typeof(Func<float, string>), typeof(LineChart), null, BindingMode.TwoWay);

        /// <summary>
        /// Turns a label value into text, both for drawing and for measuring the margins. A null
        /// formatter skips that axis's labels and gridlines, and its measured sizes become 0.
        /// </summary>
        public Func<float, string> XLabelFormatter
        {
            get { return (Func<float, string>)GetValue(XLabelFormatterProperty); }
            set { SetValue(XLabelFormatterProperty, value); }
        }
        public Func<float, string> YLabelFormatter
        {
            get { return (Func<float, string>)GetValue(YLabelFormatterProperty); }
            set { SetValue(YLabelFormatterProperty, value); }
        }

        // Zoom Updated Command
        public static readonly BindableProperty ZoomUpdatedCommandProperty = BindableProperty.Create("ZoomUpdatedCommand", typeof(ICommand), typeof(LineChart), null, BindingMode.TwoWay);
        /// <summary>
        /// Executed with the new Zoom as its parameter after each pinch step and after ResetZoom;
        /// panning does not run it.
        /// </summary>
        public ICommand ZoomUpdatedCommand
        {
            get { return (ICommand)GetValue(ZoomUpdatedCommandProperty); }
            set { SetValue(ZoomUpdatedCommandProperty, value); }
        }

        public int RefId { set; get; } = -1;

        // Drawing views, paints
        private SKCanvasView gridCanvasView;
        /// <summary>
        /// Besides drawing the series, this view's CanvasSize is the reference for converting touch
        /// points to canvas pixels and for computing the chart rectangle.
        /// </summary>
        private SKCanvasView linesCanvasView;

        /// <summary>
        /// Created lazily in UpdateGridPaints and restyled there. The grid paint handler uses them
        /// without a null check, so they must exist before the first paint.
        /// </summary>
        private SKPaint axisPaint;
        private SKPaint bordersPaint;
        private SKPaint gridLinesPaint;
        private SKPaint labelsPaint;

        // Other variables
        private float mLastTouchX = 0f, mLastTouchY = 0f;
        /// <summary>
        /// Largest measured label sizes in canvas pixels, refreshed by UpdateLabelsInfo. They set
        /// the margins: Y label width on the left and X label height at the bottom. Half the X
        /// label width goes on the right and half the Y label height on the top, so the end labels,
        /// which are centred on their lines, still fit.
        /// </summary>
        private float label_x_max_height = 0f, label_x_max_width = 0f;
        private float label_y_max_height = 0f, label_y_max_width = 0f;
        /// <summary>
        /// Gap in canvas pixels placed around the labels and between the labels and the axes.
        /// </summary>
        private float labelPadding = 5f;
        
        // Methods
        public LineChart()
        {
            // Init members
            ChartDatas = new List<ChartData>();

            // Container grid
            Grid baseView = new Grid();
            baseView.BackgroundColor = Color.White;

            // Canvas for gridlines
            gridCanvasView = new SKCanvasView();
            gridCanvasView.PaintSurface += GridCanvasView_PaintSurface;
            baseView.Children.Add(gridCanvasView, 0, 0);

            // Canvas for lines
            linesCanvasView = new SKCanvasView();
            linesCanvasView.PaintSurface += LineCanvasView_PaintSurface;
            // This canvas is added second in the same cell, so it sits above the grid canvas. Both
            // clear to transparent, which lets the white Grid background and the gridlines show
            // through.
            baseView.Children.Add(linesCanvasView, 0, 0);

            base.Content = baseView;

            // Set up default graph
            SetupDefaultGrid();

            // Pan and pinch events come from the GestureView base class; their handlers change
            // PanX, PanY and Zoom and then repaint.
            this.GestureDetected += LineChart_GestureDetected;
            this.ScaleGestureDetected += LineChart_ScaleGestureDetected;

            // Reset Pan and Zoom
            PanX = 0;
            PanY = 0;
            // These values equal the property defaults, so no change events fire here.
            Zoom = 1;

            // Init label formatter
            XLabelFormatter = DefaultLabelFormatter;
            // Assigning the formatters raises OnPropertyChanged, which now measures the labels.
            // Measurements taken earlier in the constructor returned 0 because the formatters were
            // still null.
            YLabelFormatter = DefaultLabelFormatter;
        }

        /// <summary>
        /// Returns to the unzoomed view and notifies ZoomUpdatedCommand. It repaints both canvases
        /// explicitly, because Zoom and Pan changes have no OnPropertyChanged branch.
        /// </summary>
        public void ResetZoom()
        {
            // Reset Pan and Zoom
            PanX = 0;
            PanY = 0;
            Zoom = 1;

            ZoomUpdatedCommand?.Execute(Zoom);

            // Redraw
            InvalidateGrid();
            InvalidateLines();
        }

        private String DefaultLabelFormatter(float value)
        {
            // Formats with the current culture, so 2.5 may appear as "2.5" or "2,5".
            return string.Format("{0}", value);
        }
        
        /// <summary>
        /// Only ScaleChange acts. It zooms about the pinch focus so the data under the fingers
        /// stays put, then clamps the pan and repaints.
        /// </summary>
        private void LineChart_ScaleGestureDetected(object sender, ScaleGestureEventArgs e)
        {
            if (e.evt == ScaleGestureEvent.ScaleBegin)
            {
                // Not used yet
            }
            else if (e.evt == ScaleGestureEvent.ScaleChange)
            {
                // Adjust for screen/canvas pixel density
                float dRatio = (float)(linesCanvasView.CanvasSize.Width / this.Width);
                // Gesture points arrive in Forms units while drawing uses canvas pixels; these
                // per-axis ratios convert between the two.
                float sRatio = (float)(linesCanvasView.CanvasSize.Height / this.Height);

                float touchX = (float)e.focusPoint.X * dRatio;
                float touchY = (float)e.focusPoint.Y * sRatio;

                // Check for valid focusPoint
                Rect rect = GetChartRect();
                // A pinch centred outside the plot area is ignored entirely, including its zoom.
                if (!rect.Contains(touchX, touchY)) return;

                float w = touchX - (float)rect.X;
                // Focus offset from the plot's left edge and from its bottom edge, matching the
                // directions of PanX and of upward PanY.
                float h = (float)rect.Height - (touchY - (float)rect.Y);

                // Scale it
                float newZoom = Math.Max(MinZoom, Math.Min(MaxZoom, Zoom * e.scale));

                // Adjust Pan
                float newPanX = PanX - (newZoom / Zoom - 1f) * (w - PanX);
                // Keeps the focus fixed: a point drawn at w = c * Zoom + PanX must stay at w under
                // newZoom. Example: Zoom 1, PanX 0, w 100 and scale 2 give newZoom 2 and newPanX
                // -100, so that point maps to 200 - 100 = 100.
                float newPanY = PanY - (newZoom / Zoom - 1f) * (h - PanY);

                // Assign zoom
                Zoom = newZoom;

                // Limit pan
                LimitPan(ref newPanX, ref newPanY);

                // Assign new pan values
                PanX = newPanX;
                // Zoom was assigned before LimitPan ran because LimitPan reads it to compute the
                // allowed pan range.
                PanY = newPanY;

                // Run Command || event
                ZoomUpdatedCommand?.Execute(Zoom);

                // Redraw
                InvalidateGrid();
                InvalidateLines();
            }
            else if (e.evt == ScaleGestureEvent.ScaleEnd)
            {
                // Not used yet
            }
        }

        /// <summary>
        /// Tracks a drag. PanBegan caches the start point, each PanUpdated shifts the pan by the
        /// movement since the previous event, and PanEnded clears the cache.
        /// </summary>
        private void LineChart_GestureDetected(object sender, GestureEventArgs e)
        {
            if (e.evt == GestureEvent.PanBegan)
            {
                // Pan start
                float dRatio = (float)(linesCanvasView.CanvasSize.Width / this.Width);
                float sRatio = (float)(linesCanvasView.CanvasSize.Height / this.Height);

                // Adjust for screen/canvas pixel density
                float touchX = (float)e.point.X * dRatio;
                float touchY = (float)e.point.Y * sRatio;

                // Cache first point
                mLastTouchX = touchX;
                // Cached in canvas pixels so later deltas need no conversion.
                mLastTouchY = touchY;
            }
            else if (e.evt == GestureEvent.PanUpdated)
            {
                // No pan if there's no zoom
                if (Zoom == 1f)
                {
                    // At zoom 1 the pan limits are both 0, so the drag is skipped. The cached
                    // point is not updated in this case.
                    return;
                }

                // Panning
                float dRatio = (float)(linesCanvasView.CanvasSize.Width / this.Width);
                float sRatio = (float)(linesCanvasView.CanvasSize.Height / this.Height);

                // Adjust for screen/canvas pixel density
                float touchX = (float)e.point.X * dRatio;
                float touchY = (float)e.point.Y * sRatio;

                // Adjust pan if only
                if (GetChartRect().Contains(touchX, touchY))
                {
                    // Calculate pan offset
                    float panOffsetX = touchX - mLastTouchX;
                    float panOffsetY = touchY - mLastTouchY;

                    // Set new pan
                    float newPanX = PanX + panOffsetX;
                    // Screen Y grows downward while PanY grows upward, hence the subtraction.
                    // Dragging 10 pixels down lowers PanY by 10 and moves the content down.
                    float newPanY = PanY - panOffsetY;

                    // Limit pan
                    LimitPan(ref newPanX, ref newPanY);

                    // Assign new pan values
                    PanX = newPanX;
                    PanY = newPanY;

                    // Redraw
                    InvalidateGrid();
                    InvalidateLines();
                }

                // Cache new coords
                mLastTouchX = touchX;
                // Updated even when the touch is outside the plot, so coming back inside continues
                // from the latest position instead of jumping.
                mLastTouchY = touchY;
            }
            else if (e.evt == GestureEvent.PanEnded)
            {
                mLastTouchX = 0;
                mLastTouchY = 0;
            }
        }

        /// <summary>
        /// Plot area in canvas pixels, used for gesture hit tests and pan limits. Example: a 600 by
        /// 400 canvas with 30-pixel Y labels, X labels 40 wide and 20 tall, Y labels 20 tall,
        /// padding 5 and axis 5 gives Rect(40, 15, 540, 355).
        /// </summary>
        private Rect GetChartRect()
        {
            // Before the lines canvas exists there is no area to hit, so an empty rectangle is
            // returned.
            if (linesCanvasView == null) return Rect.Zero;
            float w = linesCanvasView.CanvasSize.Width;
            float h = linesCanvasView.CanvasSize.Height;
            float chart_x = label_y_max_width + labelPadding;
            float chart_y = label_x_max_height + labelPadding;
            
            float chart_right_space = label_x_max_width / 2f + labelPadding;
            float chart_top_space = label_y_max_height / 2f + labelPadding;

            Rect chartRect = new Rect(
                chart_x + AxisWidth,
                chart_top_space,
                w - chart_x - chart_right_space,
                h - chart_y - AxisWidth - chart_top_space);
            return chartRect;
        }

        /// <summary>
        /// Clamps a proposed pan so that, for Zoom of 1 or more, the zoomed content keeps covering
        /// the plot. For Zoom 2 and a 400-pixel-wide rect, pan_x stays in -400..0. At 0 the data
        /// starts at the left edge; at -400 it is shifted left by the full extra width the zoom
        /// added.
        /// </summary>
        private void LimitPan(ref float pan_x, ref float pan_y)
        {
            if (linesCanvasView == null) return;
            Rect rect = GetChartRect();
            
            // Max pan
            float xMax = (float)rect.Width * (Zoom - 1);
            float xMin = 0;
            // The same rule applies vertically, with PanY measured upward from the bottom.
            float yMax = (float)rect.Height * (Zoom - 1);
            float yMin = 0;

            // Limits
            if (pan_x < -xMax)
            {
                pan_x = -xMax;
            }
            else if (pan_x > xMin)
            {
                pan_x = xMin;
            }

            if (pan_y < -yMax)
            {
                pan_y = -yMax;
            }
            else if (pan_y > yMin)
            {
                pan_y = yMin;
            }
        }

        /// <summary>
        /// The null checks matter because property changes raised early in the constructor arrive
        /// before the canvases are created.
        /// </summary>
        private void InvalidateGrid()
        {
            if (gridCanvasView != null) gridCanvasView.InvalidateSurface();
        }

        private void InvalidateLines()
        {
            if (linesCanvasView != null) linesCanvasView.InvalidateSurface();
        }

        /// <summary>
        /// Each assignment that differs from its property default raises OnPropertyChanged. The
        /// AxisWidth change from 2 to 5 is what first runs UpdateGridPaints and allocates the
        /// paints the grid handler needs.
        /// </summary>
        private void SetupDefaultGrid()
        {
            AxisWidth = 5f;
            GridLineWidth = 2f;
            LabelsFontSize = 16f;

            MinY = 0f;
            MaxY = 1f;
            LabelValuesY = new float[] { -13, 6, 26, 46, 66, 86, 106 };

            MinX = 0f;
            MaxX = 1f;
            LabelValuesX = new float[] { 1f, 5f, 9f, 13f, 17f, 21f };
        }
        
        /// <summary>
        /// Allocates the four grid-layer paints once, and copies the current bindable styling into
        /// them on every call. It must run again after any styling change, which OnPropertyChanged
        /// takes care of.
        /// </summary>
        private void UpdateGridPaints()
        {
            // Allocate paints
            if (gridLinesPaint == null)
            {
                gridLinesPaint = new SKPaint();
                gridLinesPaint.IsAntialias = true;
            }

            if (axisPaint == null)
            {
                axisPaint = new SKPaint();
                axisPaint.IsAntialias = true;
            }

            if (labelsPaint == null)
            {
                labelsPaint = new SKPaint();
                labelsPaint.IsAntialias = true;
            }

            if (bordersPaint == null)
            {
                bordersPaint = new SKPaint();
                bordersPaint.IsAntialias = true;
            }

            gridLinesPaint.StrokeWidth = GridLineWidth;
            Color gridLinesColor = GridLineColor;
            gridLinesPaint.Color = gridLinesColor.ToSKColor();

            axisPaint.StrokeWidth = AxisWidth;
            Color axisColor = AxisColor;
            axisPaint.Color = axisColor.ToSKColor();

            bordersPaint.StrokeWidth = BordersWidth;
            Color bordersColor = BordersColor;
            bordersPaint.Color = bordersColor.ToSKColor();
            
            labelsPaint.TextSize = LabelsFontSize;
            labelsPaint.Typeface = SKTypeface.FromFamilyName(LabelsFontFamily, SKTypefaceStyle.Normal);
            Color labelsColor = LabelsColor;
            labelsPaint.Color = labelsColor.ToSKColor();
        }

        /// <summary>
        /// Paints gridlines, labels, axes and borders in canvas pixels, using the same layout math
        /// as LineCanvasView_PaintSurface. Any change here must be mirrored there, or the series
        /// will no longer line up with the grid.
        /// </summary>
        private void GridCanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            // Get info
            SKImageInfo info = e.Info;
            SKSurface surface = e.Surface;
            SKCanvas canvas = surface.Canvas;

            // Clear Background
            canvas.Clear(SKColors.Transparent);

            // Adjust for zoom
            float zoom = Math.Max(MinZoom, Math.Min(MaxZoom, Zoom));
            float chart_x = label_y_max_width + labelPadding;
            float chart_right_space = label_x_max_width / 2f + labelPadding;
            float chart_y = label_x_max_height + labelPadding;
            float chart_top_space = label_y_max_height / 2f + labelPadding;

            float x0 = chart_x + AxisWidth / 2f + labelPadding;
            // The plot origin is the bottom-left corner. Half the axis stroke is added so that the
            // axis line, centred on x0 and y0, starts just past the labels and padding.
            float y0 = info.Height - chart_y - AxisWidth / 2f - labelPadding;

            float o_w = info.Width - x0 - chart_right_space;
            // Example: with the label sizes from GetChartRect on a 600 by 400 canvas, x0 = 42.5,
            // y0 = 367.5, o_w = 532.5 and o_h = 360.
            float o_h = info.Height - chart_y - chart_top_space;

            // Update Step values
            float OxStep = o_w / (MaxX - MinX);
            // Pixels per data unit at zoom 1; OxMaxValue works out to x0 + o_w, the right edge of
            // the plot. With o_w 532.5, MinX 0 and MaxX 10, OxStep is 53.25.
            float OxMaxValue = x0 + OxStep * (MaxX - MinX);

            float OyStep = o_h / (MaxY - MinY);

            // OyMaxValue is y0 - o_h, the top edge, since screen Y shrinks upward.
            float OyMaxValue = y0 - OyStep * (MaxY - MinY);

            // Draw Grid
            if (LabelValuesX != null && XLabelFormatter != null)
            {
                canvas.Save();
                for (int i = 0; i < LabelValuesX.Length; i++)
                {
                    // Distance of the gridline from x0 after zoom and pan. With OxStep 53.25, MinX
                    // 0, zoom 2 and PanX -100, the value 5 lands 432.5 pixels right of x0.
                    float _x = OxStep * (LabelValuesX[i] - MinX) * zoom + PanX;
                    float x = x0 + _x - GridLineWidth / 2f;
                    // Keeps lines that fall between the left axis and the right border, so values
                    // moved out of view by zoom or pan get neither a line nor a label.
                    if (x + (GridLineWidth / 2f) >= x0 && x <= OxMaxValue)
                    {
                        // Draw grid line
                        canvas.DrawLine(x, y0, x0 + _x - GridLineWidth / 2f, OyMaxValue, gridLinesPaint);

                        // Draw label
                        string label = XLabelFormatter.Invoke(LabelValuesX[i]);
                        SKRect strBounds = GetStringBounds(label, labelsPaint);
                        // Centres the label under its gridline, with its baseline half the padding
                        // above the canvas bottom.
                        float strX = x0 + _x - (GridLineWidth / 2f) - strBounds.Width / 2f;
                        canvas.DrawText(label, strX, info.Height - labelPadding / 2f, labelsPaint);
                    }
                }
                canvas.Restore();
            }
            
            if (LabelValuesY != null && YLabelFormatter != null)
            {
                canvas.Save();
                for (int i = 0; i < LabelValuesY.Length; i++)
                {

                    // Mirror of the X case: measured upward from y0, with PanY added.
                    float _y = OyStep * (LabelValuesY[i] - MinY) * zoom + PanY;
                    float y = y0 - _y + GridLineWidth / 2f;

                    if (y - GridLineWidth / 2f <= y0 && y >= OyMaxValue)
                    {
                        // Draw grid line
                        canvas.DrawLine(x0,y,info.Width - chart_right_space,y, gridLinesPaint);

                        // Draw label
                        string label = YLabelFormatter(LabelValuesY[i]);

                        SKRect strBounds = GetStringBounds(label, labelsPaint);
                        // The baseline sits half the text height below the line, so the label is
                        // vertically centred on it.
                        float strY = (y0 - _y + strBounds.Height / 2f);

                        // Right-aligned to chart_x, so it ends where the padding before the axis
                        // begins.
                        canvas.DrawText(label, chart_x - strBounds.Width, strY, labelsPaint);
                    }
                }
                canvas.Restore();
            }
            
            // Draw Axies
            canvas.DrawLine(x0, y0, OxMaxValue, y0, axisPaint);
            // Axes are drawn after the gridlines so they cover the gridline ends at the plot
            // edges.
            canvas.DrawLine(x0, y0, x0, OyMaxValue, axisPaint);

            // Draw Borders last
            canvas.DrawLine(x0, OyMaxValue, OxMaxValue, OyMaxValue, bordersPaint);
            // Top and right edges, drawn last so they lie above everything else on this canvas.
            canvas.DrawLine(OxMaxValue, OyMaxValue, OxMaxValue, y0, bordersPaint);
        }

        /// <summary>
        /// Paints each visible series as one stroked path, clipped to the plot so zoomed or panned
        /// parts do not spill over the labels.
        /// </summary>
        private void LineCanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            // Get info
            SKImageInfo info = e.Info;
            SKSurface surface = e.Surface;
            SKCanvas canvas = surface.Canvas;

            // Clear Background
            canvas.Clear(SKColors.Transparent);

            // No data, return
            if (ChartDatas == null || !(ChartDatas.Count > 0))
            {
                // The canvas is cleared before this return, so removing all data also erases the
                // old lines.
                return;
            }

            // Adjust for zoom
            float zoom = Math.Max(MinZoom, Math.Min(MaxZoom, Zoom));
            float chart_x = label_y_max_width + labelPadding;
            float chart_y = label_x_max_height + labelPadding;
            float chart_right_space = label_x_max_width / 2f + labelPadding;
            float chart_top_space = label_y_max_height / 2f + labelPadding;

            float x0 = chart_x + AxisWidth / 2f + labelPadding;
            float y0 = info.Height - chart_y - AxisWidth / 2f - labelPadding;

            float o_w = info.Width - x0  - chart_right_space;
            float o_h = info.Height - chart_y - chart_top_space;

            // Update Step values
            float OxStep = o_w / (MaxX - MinX);
            float OxMaxValue = x0 + OxStep * (MaxX - MinX);

            float OyStep = o_h / (MaxY - MinY);
            float OyMaxValue = y0 - OyStep * (MaxY - MinY);

            // Plotting Chart datas
            for (int i = 0; i < ChartDatas.Count; i++)
            {
                if (ChartDatas[i] == null)
                {
                    continue;
                }

                if (!ChartDatas[i].isVisible)
                {
                    continue;
                }

                // A path needs at least two points to form a segment, so empty and single-point
                // series are skipped.
                if (ChartDatas[i].points == null || ChartDatas[i].points.Length <= 1)
                {
                    continue;
                }

                if (ChartDatas[i].paint == null)
                {
                    // The paint belongs to the series and is reused between draws. Its style is
                    // overwritten from the series fields every time, so edits to strokeWidth or
                    // strokeColor show on the next repaint.
                    ChartDatas[i].paint = new SKPaint();
                }
                
                ChartDatas[i].paint.StrokeWidth = ChartDatas[i].strokeWidth;
                ChartDatas[i].paint.Color = ChartDatas[i].strokeColor.ToSKColor();
                // Rounds each corner with a radius of half the stroke width, softening sharp turns
                // between points.
                ChartDatas[i].paint.PathEffect = SKPathEffect.CreateCorner(ChartDatas[i].strokeWidth / 2f);
                ChartDatas[i].paint.Style = SKPaintStyle.Stroke;

                // Make canvas restore track-able
                canvas.Save();

                // Clip drawing area
                SKRect clipRect = new SKRect(x0, OyMaxValue, OxMaxValue, y0);
                // The clip stays on the canvas until Restore, which is why each series is wrapped
                // in Save and Restore.
                canvas.ClipRect(clipRect, SKClipOperation.Intersect, false);

                SKPath path = new SKPath();
                // Calc offsets
                SKPoint offset = new SKPoint();
                // Folds the MinX and MinY shift into one offset, so each point maps as x0 + (X -
                // MinX) * OxStep * zoom + PanX, the same mapping the gridlines use.
                offset.Y = - MinY * OyStep * zoom;
                offset.X = - MinX * OxStep * zoom;

                // First element
                SKPoint screenPoint = new SKPoint();
                // Points are joined in array order without sorting, so unordered X values make the
                // line double back.
                screenPoint.X = x0 + (float)ChartDatas[i].points[0].X * OxStep * zoom + offset.X + PanX;
                screenPoint.Y = y0 - (float)ChartDatas[i].points[0].Y * OyStep * zoom - offset.Y - PanY;
                
                path.MoveTo(screenPoint);
                for (int j = 1; j < ChartDatas[i].points.Length; j++)
                {
                    // Example: with x0 42.5, OxStep 53.25, MinX 0, zoom 1 and PanX 0, a point at X
                    // 2 lands at 149.
                    screenPoint.X = x0 + (float)ChartDatas[i].points[j].X * OxStep * zoom + offset.X + PanX;
                    screenPoint.Y = y0 - (float)ChartDatas[i].points[j].Y * OyStep * zoom - offset.Y - PanY;

                    path.LineTo(screenPoint);
                }

                canvas.DrawPath(path, ChartDatas[i].paint);
                canvas.Restore();
            }
        }

        /// <summary>
        /// Widest formatted label in canvas pixels, or 0 when there are no labels or no paint. Text
        /// is formatted with YLabelFormatter for the Y labels and with XLabelFormatter otherwise.
        /// </summary>
        private float GetMaxLabelsWidth(float[] labels, SKPaint paint)
        {
            // The formatter is picked by comparing array references, so if the same array is used
            // for both axes, the Y formatter is chosen here.
            Func<float, string> formatter = labels == LabelValuesY ? YLabelFormatter : XLabelFormatter;
            if (labels == null || !(labels.Length > 0) || paint == null || formatter == null)
            {
                return 0;
            }

            float maxWidth = 0;
            SKRect bounds = new SKRect();
            for (int i = 0; i < labels.Length; i++)
            {
                String txt = formatter(labels[i]);
                // MeasureText fills bounds with the text's bounding box; only its width is kept.
                paint.MeasureText(txt, ref bounds);

                if (bounds.Width > maxWidth)
                {
                    maxWidth = bounds.Width;
                }
            }

            return maxWidth;
        }
        
        /// <summary>
        /// Tallest formatted label, measured with XLabelFormatter for the X labels and with
        /// YLabelFormatter otherwise. Returns 0 in the same cases as the width.
        /// </summary>
        private float GetMaxLabelsHeight(float[] labels, SKPaint paint)
        {
            // If the same array is used for both axes, this picks XLabelFormatter while the width
            // method picks YLabelFormatter.
            Func<float, string> formatter = labels == LabelValuesX ? XLabelFormatter : YLabelFormatter;
            if (labels == null || !(labels.Length > 0) || paint == null || formatter == null)
            {
                return 0;
            }

            float maxHeight = 0;
            SKRect bounds = new SKRect();
            for (int i = 0; i < labels.Length; i++)
            {
                String txt = formatter(labels[i]);
                paint.MeasureText(txt, ref bounds);

                if (bounds.Height > maxHeight)
                {
                    maxHeight = bounds.Height;
                }
            }

            return maxHeight;
        }
        
        private SKRect GetStringBounds(String txt, SKPaint paint)
        {
            // Null text or paint yields an empty rectangle, which makes the label offsets computed
            // from it 0.
            if (txt == null || paint == null)
            {
                return SKRect.Empty;
            }
            
            SKRect bounds = new SKRect();
            paint.MeasureText(txt, ref bounds);
            return bounds;
        }
        
        /// <summary>
        /// Recomputes label sizes and repaints only the layers a property affects. Changes to the
        /// label and grid properties touch only the grid canvas. Changes to the data, the axis
        /// ranges and the axis width or colour redraw both layers.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
        {
            // propertyName is compared against each bindable name. Properties outside these
            // branches, such as Zoom, PanX and PanY, cause no work here.
            base.OnPropertyChanged(propertyName);

            // Update necessary data
            if (propertyName.CompareTo(ChartDatasProperty.PropertyName) == 0)
            {
                // A new list repaints both layers, and the label sizes are measured again as well.
                UpdateLabelsInfo();

                InvalidateGrid();
                InvalidateLines();
            }
            else if (propertyName.CompareTo(MinXProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(MinYProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(MaxXProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(MaxYProperty.PropertyName) == 0)
            {
                // The ranges change the step sizes that both layers use, so both repaint.
                UpdateLabelsInfo();

                InvalidateGrid();
                InvalidateLines();
            }
            else if (propertyName.CompareTo(LabelValuesXProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(XLabelFormatterProperty.PropertyName) == 0)
            {
                UpdateLabelsInfo();

                InvalidateGrid();
            }
            else if (propertyName.CompareTo(LabelValuesYProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(YLabelFormatterProperty.PropertyName) == 0)
            {
                UpdateLabelsInfo();

                InvalidateGrid();
            }
            else if (propertyName.CompareTo(LabelsFontSizeProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(LabelsColorProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(LabelsFontFamilyProperty.PropertyName) == 0)
            {
                // Label sizes are measured with labelsPaint after UpdateGridPaints
                // applies the new font.
                UpdateGridPaints();
                UpdateLabelsInfo();

                InvalidateGrid();
            }
            else if (propertyName.CompareTo(GridLineWidthProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(GridLineColorProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(BordersWidthProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(BordersColorProperty.PropertyName) == 0)
            {
                // The paints are restyled before the repaint because the grid handler reads widths
                // and colours only from the paint objects.
                UpdateGridPaints();

                InvalidateGrid();
            }
            else if (propertyName.CompareTo(AxisWidthProperty.PropertyName) == 0 ||
                    propertyName.CompareTo(AxisColorProperty.PropertyName) == 0)
            {
                // AxisWidth is part of x0 and y0 in both paint handlers, so the lines layer
                // repaints too.
                UpdateGridPaints();

                InvalidateGrid();
                InvalidateLines();
            }
        }
        
        /// <summary>
        /// Refreshes the four label measurements from labelsPaint and the formatters. Until the
        /// paint and a formatter exist, each value stays 0, which leaves only padding for the
        /// margins.
        /// </summary>
        private void UpdateLabelsInfo()
        {
            label_x_max_width = GetMaxLabelsWidth(LabelValuesX, labelsPaint);
            label_y_max_width = GetMaxLabelsWidth(LabelValuesY, labelsPaint);
            label_x_max_height = GetMaxLabelsHeight(LabelValuesX, labelsPaint);
            label_y_max_height = GetMaxLabelsHeight(LabelValuesY, labelsPaint);
        }
    }
}
