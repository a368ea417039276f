/*
 * Represents an outline as lines of points, together with an orientation, height, width and
 * last-modified date, and converts it to and from tag-based text. Each parsing loop passes the
 * remaining text to XML.Parse and replaces it with the return value, taking the tag name and inner
 * text from the out parameters. The loop stops once two or fewer characters remain. Line parses
 * its nested Path and Point elements itself, and ToXML on each type writes the tags back, passing
 * the indentation down as an offset string. Rotate passes the rotation code from the structure to
 * its lines and on to their points, and the structure also swaps width and height for quarter
 * turns.
 */
using System;
using System.Collections.Generic;
using InterfaceLayer;

namespace uk.co.RenbeFen
{
	/// <summary>
	/// A class reprasenting an objects outline or silhouette structure
	/// </summary>
	public class VertexStructure
	{
		public List<Line> Lines = new List<Line>();
		public Int32 Orientation = 0;
		public float Height = 0.0f;
		public float Width = 0.0f;
		public DateTime LastModifiedDate = DateTime.MinValue;

		public VertexStructure()
		{
			
		}

		public VertexStructure(string data)
		{
			// Tag names not handled below are logged through Debug.Output and skipped, so unknown
			// elements do not stop parsing.
			while (data.Length > 2)
			{
				string RemainingData = null;
				string RemainingXML = null;
				data = XML.Parse(data, out RemainingData, out RemainingXML);
				switch (RemainingData)
				{
                    case "Line":
                        {
                            this.Lines.Add(new Line(RemainingXML));
                            break;
                        }
                    case "Orientation":
                        {
                            this.Orientation = Convert.ToInt32(RemainingXML);
                            break;
                        }
                    case "Width":
                        {
                            this.Width = (float)Convert.ToDouble(RemainingXML);
                            break;
                        }
                    case "Height":
                        {
                            this.Height = (float)Convert.ToDouble(RemainingXML);
                            break;
                        }
                    case "LastModifiedDate":
                        {
                            this.LastModifiedDate = SystemUtils.StringToDateTime(RemainingXML);
                            break;
                        }
                    default:
                        {
                            Debug.Output("VertexStructure: " + Constants.UnknownXML + RemainingData);
                            break;
                        }
				}
			}
		}

        //VertexStructure from interface string
        public VertexStructure(List<string> data)
        {
            // The strings are joined with newlines, parsed by the string constructor, and then
            // copied in through Assign.
            string ConvertStructure = string.Empty;
            foreach (string i in data) ConvertStructure += i + Environment.NewLine;
            this.Assign(new VertexStructure(ConvertStructure));
        }

		/// <summary>
		/// Returns a structure with the given number of lines, each with the given number of points
		/// </summary>
		/// <param name="LineCount"></param>
		/// <param name="PointCount"></param>
		/// <returns></returns>
		public static VertexStructure Demo(int LineCount, int PointCount)
		{
			VertexStructure retVal = new VertexStructure();
			for (int i = 0; i < LineCount; i++)
			{
				retVal.Lines.Add(Line.Demo(PointCount));
			}
			return retVal;
		}

		public void Assign( VertexStructure v )
		{
            this.Height = v.Height;
            this.Orientation = v.Orientation;
            this.Width = v.Width;
            this.LastModifiedDate = v.LastModifiedDate;
            // Each source line is written to XML and parsed back, so this structure gets new Line
            // objects with newly parsed paths. A source line with no points writes an empty string
            // and comes back as a default line with an empty path.
            this.Lines.Clear();
			foreach (Line i in v.Lines)
			{
				Line l = new Line(i.ToXML(""));
				Lines.Add(l);
			}	
		}

        /// <summary>
        /// Only the orientation and the lines are copied; Height, Width and LastModifiedDate keep
        /// their defaults in the copy. Each line is duplicated through Line.Copy.
        /// </summary>
        public VertexStructure Copy()
        {
            VertexStructure vNew = new VertexStructure();
            vNew.Orientation = this.Orientation;
            foreach (Line i in Lines)
            {
                vNew.Lines.Add(i.Copy());
            }

            return vNew;
        }

		public void Rotate(int Rotation)
		{
			//0 = Normal, 1 = Left, 2 = Upside Down, 3 = right
			foreach (Line i in Lines)
			{
				i.Rotate(Rotation);
			}
            // Quarter turns (1 and 3) swap Height and Width, while a half turn keeps them. For
            // example, a 200 by 100 outline rotated with code 1 becomes 100 high and 200 wide.
            if (Rotation == 1 || Rotation == 3)
            {
                //transpose the height
                float TempComp = this.Height;
                this.Height = this.Width;
                this.Width = TempComp;
            }
		}
	
		/// <summary>
		/// Creates an XML representation of the vertex structure.
		/// </summary>
		/// <returns></returns>
		public string ToXML(string Offset="")
		{
			// Only the inner elements are written, with no enclosing tag, so the caller has to
			// supply one.
			string retVal = string.Empty;

			retVal += Offset + "\t<Orientation>" + this.Orientation.ToString() + "</Orientation>\n";
			retVal += Offset + "\t<LastModifiedDate>" + SystemUtils.DateTimeToString(LastModifiedDate) + "</LastModifiedDate>\n";
            retVal += Offset + "\t<Height>" + Height.ToString() + "</Height>\n";
            retVal += Offset + "\t<Width>" + Width.ToString() + "</Width>\n";
            // Lines with no points contribute nothing, because Line.ToXML returns an empty string
            // for them.
            if (Lines.Count > 0)
			{
				foreach (Line i in Lines)
				{
					retVal += i.ToXML(Offset + "\t");
				}
			}
			return retVal;		
		}

        public static string ListToXML(VertexStructure data, string Offset, string ParameterName, bool LinesOnly = false)
        {
            string retVal = string.Empty;
            if (data != null)
            {
                // A null structure, or one with no lines, produces an empty string, so not even
                // the wrapper tag is written. LinesOnly leaves out the four header elements.
                if (data.Lines.Count > 0)
                {
                    retVal += Offset + "<" + ParameterName + ">\n";
                    if (!LinesOnly)
                    {
                        retVal += Offset + "\t<Orientation>" + data.Orientation.ToString() + "</Orientation>\n";
                        retVal += Offset + "\t<LastModifiedDate>" + SystemUtils.DateTimeToString(data.LastModifiedDate) + "</LastModifiedDate>\n";
                        retVal += Offset + "\t<Height>" + data.Height.ToString() + "</Height>\n";
                        retVal += Offset + "\t<Width>" + data.Width.ToString() + "</Width>\n";
                    }
                    if (data.Lines.Count > 0)
                    {
                        foreach (Line l in data.Lines)
                        {
                            retVal += l.ToXML(Offset + "\t");
                        }
                    }
                    retVal += Offset + "</" + ParameterName + ">\n";
                }
            }
            return retVal;
        }

        /// <summary>
        /// Only the first element is read. If its tag equals InputParameterName, its inner text
        /// becomes the structure; otherwise the tag is logged. Either way the loop ends after one
        /// element, and input of two or fewer characters gives an empty structure.
        /// </summary>
        public static VertexStructure ListFromXML(string data, string InputParameterName)
        {
            string RemainingData;
            string RemainingXML;
            VertexStructure retVal = new VertexStructure();
            while (data.Length > 2)
            {
                data = XML.Parse(data, out RemainingData, out RemainingXML);
                if (RemainingData == InputParameterName)
                {
                    retVal = new VertexStructure(RemainingXML);
                    break;
                }
                else
                {
                    Debug.Output("VertexStructure: " + Constants.UnknownXML + RemainingData);
                    break;
                }
            }

            return retVal;
        }
	}
	
	/// <summary>
	/// A class representing one contiguous line within an object outline or silhouette
	/// </summary>
	public class Line
	{
		public List<Point> Path = new List<Point>(); //the path the line takes
		public float r=0.0f, g=0.0f, b=0.0f, a=1.0f; //the colour of the line.
		public string Description = string.Empty;
		
		public Line()
		{
			
		}

		/// <summary>
		/// Besides its own fields, a nested Line element is parsed recursively and copied in
		/// through Assign. This lets the text from ToXML, which wraps everything in a Line tag, be
		/// read back.
		/// </summary>
		public Line(string data)
		{
			while (data.Length > 2)
			{
				string RemainingData;
				string RemainingXML;
				data = XML.Parse(data, out RemainingData, out RemainingXML);
				switch (RemainingData)
				{
					case "Description":
						{
							this.Description = RemainingXML;
							break;
						}
					case "Red":
						{
							this.r = (float)Convert.ToDouble(RemainingXML);
							break;
						}
					case "Green":
						{
							this.g = (float)Convert.ToDouble(RemainingXML);
							break;
						}
					case "Blue":
						{
							this.b = (float)Convert.ToDouble(RemainingXML);
							break;
						}
					case "Alpha":
						{
							this.a = (float)Convert.ToDouble(RemainingXML);
							break;
						}
					case "Path":
						{
							this.Path = NewPath(RemainingXML);
							break;
						}
					case "Line":
						{
							this.Assign(new Line(RemainingXML));
							break;
						}
					default:
						{
							Debug.Output("VertexStructure: " + Constants.UnknownXML + RemainingData);
							break;
						}
				}
			}
		}

        /// <summary>
        /// Path is assigned by reference, so this line and the input share one point list
        /// afterwards.
        /// </summary>
        public void Assign(Line input)
        {
            this.a = input.a;
            this.b = input.b;
            this.Description = input.Description;
            this.g = input.g;
            this.Path = input.Path;
            this.r = input.r;
        }

		/// <summary>
		/// Returns a line with the given number of points
		/// </summary>
		/// <param name="PointCount"></param>
		/// <returns></returns>
		public static Line Demo(int PointCount)
		{
			Line retVal = new Line();
			// Each channel uses a separate Random instance. Dividing Next() by Int32.MaxValue
			// gives a value from 0 up to, but not including, 1.
			retVal.r = ((float)new Random().Next() / Int32.MaxValue);
			retVal.g = ((float)new Random().Next() / Int32.MaxValue);
			retVal.b = ((float)new Random().Next() / Int32.MaxValue);
			retVal.a = 1.0f;
			for (int i = 0; i < PointCount; i++)
			{
				retVal.Path.Add(Point.Demo());
			}
			return retVal;
		}

		private List<Point> NewPath(string data)
		{
			string RemainingData;
			string RemainingXML;
			List<Point> retVal = new List<Point>();

			// Only Point tags are kept; any other tag is logged and dropped.
			while (data.Length > 2)
			{
				data = XML.Parse(data, out RemainingData, out RemainingXML);
				switch (RemainingData)
				{
					case "Point":
						{
							retVal.Add(this.NewPoint(RemainingXML));
							break;
						}
					default:
						{
							Debug.Output("NewPath: " + Constants.UnknownXML + RemainingData);
							break;
						}
				}
			}

			return retVal;
		}

		private Point NewPoint(string data)
		{
			string RemainingData;
			string RemainingXML;
			// A coordinate missing from the text stays at 0.
			Point retVal = new Point(0.0f,0.0f);

			while (data.Length > 2)
			{
				data = XML.Parse(data, out RemainingData, out RemainingXML);

				switch (RemainingData)
				{
					case "X":
						{
							retVal.X = (float)Convert.ToDouble(RemainingXML);
							break;
						}
					case "Y":
						{
							retVal.Y = (float)Convert.ToDouble(RemainingXML);
							break;
						}
					default:
						{
							Debug.Output("NewPoint: " + Constants.UnknownXML + RemainingData);
							break;
						}
				}
			}

			return retVal;
		}

		/// <summary>
		/// The copy gets its own Path list, filled with the source's points. Adding or removing
		/// points on the copy therefore does not change the source's list.
		/// </summary>
		public Line Copy()
		{
			Line retVal = new Line();
			retVal.a = this.a;
			retVal.b = this.b;
			retVal.g = this.g;
			retVal.r = this.r;
			retVal.Description = this.Description;
			foreach (Point i in Path)
			{
				retVal.Path.Add(i);
			}
			return retVal;
		}

		/// <summary>
		/// Only the points are rotated. Height and width swapping happens in
		/// VertexStructure.Rotate.
		/// </summary>
		public void Rotate(int Rotation)
		{
            //0 = Normal, 1 = Left, 2 = Upside Down, 3 = right
			foreach (Point i in Path)
			{
				i.Rotate(Rotation);
			}
		}
	
		/// <summary>
		/// Creates an XML representation of the line to be stored.
		/// </summary>
		/// <returns></returns>
		public string ToXML(string Offset)
		{
			string retVal = string.Empty;

            // A line with no points writes an empty string, so it is absent from saved text. An
            // empty Description is likewise left out, and parsing then leaves it empty.
            if (this.Path.Count > 0)
            {
                retVal += Offset + "<Line>\n";
                if (!string.IsNullOrEmpty(Description))
                {
                    retVal += Offset + "\t<Description>" + Description.ToString() + "</Description>\n";
                }
                retVal += Offset + "\t<Red>" + this.r.ToString() + "</Red>\n";
                retVal += Offset + "\t<Green>" + this.g.ToString() + "</Green>\n";
                retVal += Offset + "\t<Blue>" + this.b.ToString() + "</Blue>\n";
                retVal += Offset + "\t<Alpha>" + this.a.ToString() + "</Alpha>\n";
                retVal += Offset + "\t<Path>\n";
                foreach (Point i in Path)
                {
                    retVal += Offset + "\t<Point>\n";
                    retVal += Offset + "\t\t<X>" + i.X.ToString() + "</X>\n";
                    retVal += Offset + "\t\t<Y>" + i.Y.ToString() + "</Y>\n";
                    retVal += Offset + "\t</Point>\n";
                }
                retVal += Offset + "\t</Path>\n";
                retVal += Offset + "</Line>\n";
            }
            return retVal;
		}
	}
}
