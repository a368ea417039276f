/*
 * A drawing surface that stacks a photo ImageView under a transparent VertexView and turns
 * single-finger touches into strokes. Each touch point is divided by the view size and stored as a
 * 0..1 point in a VertexStructure owned by the VertexView; OnDraw multiplies the points back by
 * its own size. TouchDrawView handles touch, double-tap zoom and background setup, and forwards
 * Drawing, CurrentLine and Undo to its VertexView. The constructor must run before BackgroundImage
 * or touch handling, because both write through Drawing.
 */
using System;
using InterfaceLayer;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Drawing;
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
    /// <summary>
    /// Children are added background first, then touch surface, so strokes draw over the photo; the
    /// view listens to its own touch events.
    /// </summary>
    public class TouchDrawView : ViewGroup, View.IOnTouchListener
    {
        private Android.Graphics.Color _CurrentColour = Android.Graphics.Color.Black;
        public Android.Graphics.Color CurrentColour
        {
            get { return _CurrentColour; }
            set { _CurrentColour = value; }
        }

        /// <summary>
        /// Returns null, and ignores sets, while TouchSurface is null.
        /// </summary>
        public VertexStructure Drawing
        {
            get {
                if (TouchSurface != null) return TouchSurface.Drawing; else return null;
            }
            set {
                if (TouchSurface != null) TouchSurface.Drawing = value;
            }
        }
        /// <summary>
        /// Becomes true once the BackgroundImage setter rotates a photo, and nothing here sets it
        /// back to false.
        /// </summary>
        public bool Reorient
        {
            get { return ReorientImage; }
        }
        private ImageView BackgroundSurface;
        public VertexView TouchSurface;
        public ImageView.ScaleType BackgroundScaleType = ImageView.ScaleType.FitXy;
        private bool ReorientImage = false;
        private bool _AllowGestures = true;
        /// <summary>
        /// MinValue makes sure the first Down can never count as the second tap of a double tap.
        /// </summary>
        private DateTime LastDownTime =DateTime.MinValue;
        public Photo BackgroundImage
        {
            // A null photo, image or bitmap leaves the placeholder and Drawing unchanged.
            set
            {
                
                RectangleF screenRect = InterfaceLayer.VisualElements.GetScreenRect;
               
                if (value != null)
                {
                    if (value.Image != null)
                    {
                        if (value.Image.Value != null)
                        {
                            float ScreenAspect = screenRect.Width / screenRect.Height;
                            float PhotoAspect = value.Image.Value.Width / value.Image.Value.Height;
                            BackgroundSurface.SetScaleType(BackgroundScaleType);
                            // Only the sign from CompareTo(1) is compared, so each aspect is
                            // ranked as below, at or above 1. The photo is rotated 90 degrees only
                            // when its rank is higher than the screen's, e.g. a portrait screen
                            // (rank -1) with a wider photo.
                            if (ScreenAspect.CompareTo(1) >= PhotoAspect.CompareTo(1))
                            {
                                BackgroundSurface.SetImageBitmap(value.Image.Value);
                                // Drawing takes the bitmap's pixel size; Drawing must be non-null
                                // here.
                                this.Drawing.Height = value.Image.Value.Height;
                                this.Drawing.Width = value.Image.Value.Width;
                            }
                            else
                            {
                                BackgroundSurface.SetImageBitmap(Photo.RotateBitmap(value.Image.Value, 90));
                                ReorientImage = true;
                                this.Drawing.Rotate(1);
                                // Width and height are swapped so Drawing matches the rotated
                                // bitmap shown on screen.
                                this.Drawing.Height = value.Image.Value.Width;
                                this.Drawing.Width = value.Image.Value.Height;
                            }
                        }

                    }



                }

            }
        }

        public bool AllowGestures
        {
            get { return _AllowGestures; }
            set { _AllowGestures = value; }
        }
        /// <summary>
        /// Limits redraws during a stroke: the count runs 0,1,2,3, and it only redraws and resets
        /// when the count is above 2, so one Down or Move in four triggers a redraw.
        /// </summary>
        private int refreshCount = 0;
        public TouchDrawView(Context c, bool allowGestures) : base(c)
        {
            _AllowGestures = allowGestures;
            TouchSurface = new VertexView(c, this);
            BackgroundSurface = new ImageView(c);
            // The placeholder shows until BackgroundImage is set with a usable bitmap.
            BackgroundSurface.SetImageResource(Resource.Drawable.photo_placeholder);
            AddView(BackgroundSurface);
            AddView(TouchSurface);
            this.SetOnTouchListener(this);
        }
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {


            if (BackgroundSurface != null)
            {
                // Both children fill the whole view in local coordinates, so points scaled by this
                // view's size map to the same spots on TouchSurface.
                BackgroundSurface.Layout(0, 0, r - l, b - t);
                BackgroundSurface.Invalidate();
            }
            if (TouchSurface != null)
            {
                TouchSurface.Layout(0, 0, r - l, b - t);
            }

        }


        public void Undo()
        {
            TouchSurface.Undo();
        }

        /// <summary>
        /// Multitouch returns false so the event is not consumed; events from other views return
        /// true without being handled.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.PointerCount > 1)
            //we only track 1 point at a time so if we have a multitouch disregard
            { return false; }
            else
            {
                if (v == this)
                {
                    // Gives 0..1 coordinates, e.g. x 540 on a 1080-wide view becomes 0.5, so
                    // strokes keep their place if the view is resized.
                    float screenX = e.GetX() / this.Width;
                    float screenY = e.GetY() / this.Height;
                    bool newSegment = true;
                    if (CurrentLine != null)
                    {
                        if (CurrentLine.Path.Count > 0)
                        {
                            // A Down or Move at exactly the last stored point is ignored; Up still
                            // goes through via the check below.
                            if (CurrentLine.Path[CurrentLine.Path.Count - 1].X == screenX &&
                                CurrentLine.Path[CurrentLine.Path.Count - 1].Y == screenY)
                                newSegment = false;
                        }
                    }
                    if (newSegment || e.Action == MotionEventActions.Up)
                    {
                        switch (e.Action)
                        {
                            case MotionEventActions.Down:
                                
                                // A second Down within 250 ms, with gestures allowed, counts as a
                                // double tap: it drops the stroke the first tap started and
                                // toggles zoom instead of drawing.
                                if (LastDownTime.AddMilliseconds(250) > DateTime.Now && _AllowGestures)
                                {
                                    if (CurrentLine != null)
                                    {
                                        Drawing.Lines.Remove(CurrentLine);
                                        CurrentLine = null;
                                    }
                                    // If the view has no transform, it zooms 2x about its centre;
                                    // otherwise any pivot, scale, translation and rotation is
                                    // reset.
                                    if (this.PivotX == 0 && this.PivotY == 0 && this.ScaleX == 1 && this.ScaleY == 1 && this.Rotation == 0 && this.TranslationX == 0 && this.TranslationY == 0)
                                    {
                                        this.PivotX = this.Width / 2;
                                        this.PivotY = this.Height / 2;
                                        this.ScaleX = 2f;
                                        this.ScaleY = 2f;
                                    }
                                    else
                                    {
                                        this.PivotX = 0;
                                        this.PivotY = 0;
                                        this.ScaleX = 1f;
                                        this.ScaleY = 1f;
                                        this.TranslationX = 0;
                                        this.TranslationY = 0;
                                        this.Rotation = 0;
                                    }

                                }
                                else
                                {
                                    CurrentLine = new Line();
                                    // Colour bytes are scaled to 0..1, e.g. R 255 gives 1.0; alpha
                                    // is always 1 whatever CurrentColour's alpha is.
                                    CurrentLine.r = (float)CurrentColour.R / 255;
                                    CurrentLine.g = (float)CurrentColour.G / 255;
                                    CurrentLine.b = (float)CurrentColour.B / 255;
                                    CurrentLine.a = 1;
                                    CurrentLine.Path.Add(new InterfaceLayer.Point (screenX, screenY));
                                    // The line goes into the drawing right away, so it renders
                                    // while it is still being drawn.
                                    Drawing.Lines.Add(CurrentLine);
                                }
                                // Set on every Down, including the second of a double tap, so a
                                // third quick tap toggles zoom again.
                                LastDownTime = DateTime.Now;
                                if (refreshCount > 2)
                                {
                                    this.Invalidate();
                                    TouchSurface.Invalidate();
                                    refreshCount = 0;
                                }else { refreshCount++;  }
                                InterfaceLayer.Time.Delay(0);
                                break;
                            case MotionEventActions.Move:
                                // A Move with no current line, e.g. right after a double tap
                                // cleared it, starts a new line whose first point is this Move.
                                if (CurrentLine == null)
                                {
                                    CurrentLine = new Line();
                                    CurrentLine.r = (float)CurrentColour.R / 255;
                                    CurrentLine.g = (float)CurrentColour.G / 255;
                                    CurrentLine.b = (float)CurrentColour.B / 255;
                                    CurrentLine.a = 1;
                                    Drawing.Lines.Add(CurrentLine);
                                }
                                CurrentLine.Path.Add(new InterfaceLayer.Point(screenX, screenY));
                                if (refreshCount > 2)
                                {
                                    this.Invalidate();
                                    TouchSurface.Invalidate();
                                    refreshCount = 0;
                                }
                                else { refreshCount++; }
                                InterfaceLayer.Time.Delay(0);
                                break;

                            case MotionEventActions.Up:
                                // CurrentLine is not cleared on Up; the next Down replaces it with
                                // a new line.
                                Drawing.LastModifiedDate = System.DateTime.Now;
                                break;
                            default:
                                break;
                        }
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Kept on TouchSurface. Setting a non-null line only assigns it, without adding it to
        /// Drawing. Setting null removes the current line from the drawing and forces a redraw.
        /// </summary>
        public Line CurrentLine
        {
            get {
                Line l = null;
                if (TouchSurface != null) l = TouchSurface.CurrentLine;
                return l;
            }
            set {
                if (TouchSurface != null)
                {
                    if (value != null)
                        TouchSurface.CurrentLine = value;
                    else
                    {
                        TouchSurface.Drawing.Lines.Remove(CurrentLine);
                        TouchSurface.CurrentLine = null;
                        this.Invalidate();
                        TouchSurface.Invalidate();
                        InterfaceLayer.Time.Delay(0);
                    }
                }
            }
        }

        
    }
    public class VertexView : View
    {
        private TouchDrawView _Parent;
        private VertexStructure _Drawing;
        public VertexStructure Drawing
        {
            get { return _Drawing; }
            set { _Drawing = value; }
        }
        private Android.Graphics.Paint LinePainter1;
        private Line _CurrentLine;
        public Line CurrentLine
        {
            get { return _CurrentLine; }
            set { _CurrentLine = value; }
        }
        public VertexView(Context c, TouchDrawView parent) : base(c)
        {
            _Parent = parent;
            
            // Fully transparent so the background photo shows through.
            SetBackgroundColor(Android.Graphics.Color.Argb(0, 255, 255, 255));
            LinePainter1 = new Android.Graphics.Paint();
            LinePainter1.AntiAlias = true;
            // Base paint: 10-pixel anti-aliased stroke, copied for each line so each line's colour
            // does not affect the others.
            LinePainter1.StrokeWidth = 10f;
            LinePainter1.SetStyle(Android.Graphics.Paint.Style.Stroke);
            _Drawing = new VertexStructure();
        }
        protected override void OnDraw(Android.Graphics.Canvas canvas)
        {
            foreach (Line l in _Drawing.Lines)
            {
                // A line with one point gives an empty path from GetPathFromVertexLine, so a tap
                // without movement draws nothing.
                if (l.Path.Count > 0)
                {
                    Android.Graphics.Paint Painter = new Android.Graphics.Paint(LinePainter1);
                    Painter.Color = new Android.Graphics.Color((int)(l.r * 255), (int)(l.g * 255), (int)(l.b * 255),255);
                    Android.Graphics.Path path = GetPathFromVertexLine(l);
                    // This overrides the colour set two lines above, adding the line's own alpha.
                    Painter.SetARGB((int)(l.a * 255), (int)(l.r * 255), (int)(l.g * 255), (int)(l.b * 255));
                    canvas.DrawPath(path, Painter);
                }
            }
        }
        /// <summary>
        /// Clears the current line reference, then removes the last line in the list, which is the
        /// most recently added one. It does nothing to the list when it is empty.
        /// </summary>
        public void Undo()
        {
            if (CurrentLine != null)
                CurrentLine = null;
            if (Drawing.Lines.Count > 0)
                Drawing.Lines.RemoveAt(Drawing.Lines.Count - 1);
            Invalidate();
        }
        /// <summary>
        /// Scales each 0..1 point by this view's current size. Lines with fewer than two points
        /// give an empty path.
        /// </summary>
        private Android.Graphics.Path GetPathFromVertexLine(Line l)
        {
            Android.Graphics.Path Pth = new Android.Graphics.Path();
            if (l.Path.Count > 1)
            {
                Pth.MoveTo(l.Path[0].X * this.Width, l.Path[0].Y * this.Height);
                for(int count = 1;count<l.Path.Count;count++)
                { Pth.LineTo(l.Path[count].X * this.Width, l.Path[count].Y * this.Height); }
            }  
            return Pth;
        }
    }
}
