/*
 * Draws a badge number as grey bold text on behalf of its owning MenuElement, which places it and
 * calls its Draw. Update runs UpdateAction, which the owner supplies so it can change Value, and
 * then invalidates; setting Value also invalidates.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace uk.co.RenbeFen
{
	public class MenuElementBadge : View
	{
		//Properties
		public Action<MenuElementBadge> UpdateAction { get; set; }

		public int Value
		{
			set
			{
				_Value = value;
				Invalidate();
			}
			get
			{
				return _Value;
			}
		}

		/// <summary>
		/// When true, a zero value passes the first check in Draw.
		/// </summary>
		public bool ShowOnZero = false;

		public PositionOnParent Position = PositionOnParent.TopRight;

		//Local Variables
		Paint backgroundPainter;
		Paint textPainter;

		int _Value = 0;

		//Enums
		
		public enum PositionOnParent
		{
			TopLeft,
			TopRight,
			BottomLeft,
			BottomRight
		};

		//Android Base Constructors
		
		public MenuElementBadge(Context context) : base(context)
		{
			Initialize();
		}

		public MenuElementBadge(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public MenuElementBadge(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
            SetWillNotDraw(false);
			backgroundPainter = new Paint(PaintFlags.AntiAlias);
			backgroundPainter.Color = Color.Red;
			backgroundPainter.SetStyle(Paint.Style.FillAndStroke);

			textPainter = new Paint(PaintFlags.FakeBoldText | PaintFlags.AntiAlias);
			textPainter.Color = Color.Gray;
			textPainter.SetStyle(Paint.Style.FillAndStroke);
		}

		public override void Draw(Canvas canvas)
		{
			base.Draw(canvas);
            if ((Value != 0) || (ShowOnZero))
            {
                // Text size follows the height; a 90-pixel badge gives size 20.
                textPainter.TextSize = (float)Height / 4.5f;
                float textWidth = textPainter.MeasureText((Value).ToString());
                // The text is centred at 60% of the width, with its baseline at 42% of the height.
                float x = (((float)Right - (float)Left) * 0.6f) - textWidth / 2;
                float y = ((float)Height * 0.42f);
                // Only positive values are drawn, so zero, even with ShowOnZero, and negative
                // values show nothing.
                if (Value > 0)
                {
                    canvas.DrawText(Value.ToString(), x, y, textPainter);
                }
            }
		}

        public void Update()
		{
			if (UpdateAction != null) UpdateAction(this);
			Invalidate();
		}
	}
}
