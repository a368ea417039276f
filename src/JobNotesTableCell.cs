/*
 * Builds a list row for one note from the NotesTableCell layout. The row is tinted with the note's
 * colour, and the name, text and date views are found by tag and filled.
 */
using System;
using System.Drawing;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util; 

using Android.Dialog;

using InterfaceLayer;

namespace uk.co.RenbeFen
{
	public class JobNotesTableCell:Element
	{
		InterfaceLayer.Color backgroundColor;

		public NotesListNote Note {get;set;}
		public bool NotesReadOnly=true;
		
		private TextView Name;
		private TextView NoteDate;
		private TextView Notes;


		
		public JobNotesTableCell(NotesListNote note):base("",Resource.Layout.NotesTableCell)
		{
			Note=note;
			
			backgroundColor=new InterfaceLayer.Color();
			// NoteColor holds 0–1 floats that are scaled to 0–255 and truncated, so 0.5 becomes
			// 127.
			backgroundColor.Value=new Android.Graphics.Color((int)(Note.NoteColor[0]*255f),(int)(Note.NoteColor[1]*255f),(int)(Note.NoteColor[2]*255f));
		}
		
		/// <summary>
		/// Creates a note on the spot dated today, for rows built from a title, category and text
		/// instead of an existing note.
		/// </summary>
		public JobNotesTableCell(string Title,string Category,string note):base("",Resource.Layout.NotesTableCell)
		{
			Note=new NotesListNote();

			Note.User=Title;
			Note.NoteText=note;
			Note.NoteType=Category;
			Note.NoteDate=DateTime.Today;
			
			backgroundColor=new InterfaceLayer.Color();
			backgroundColor.Value=new Android.Graphics.Color((int)(Note.NoteColor[0]*255f),(int)(Note.NoteColor[1]*255f),(int)(Note.NoteColor[2]*255f));
		}
						
		public override View GetView (Context context, View convertView, ViewGroup parent)
		{
			View cellView=null;

			// A recycled view is reused only if its Id equals the layout resource id; otherwise a
			// new one is inflated.
			if (convertView!=null) if (convertView.Id==Resource.Layout.NotesTableCell) cellView=convertView;
			
			if (cellView==null) cellView=LayoutInflater.FromContext(context).Inflate(LayoutId,parent,false);

			cellView.SetBackgroundColor(backgroundColor.Value);
			
			// Each lookup allows for a missing tag, so a layout can leave out any of the three
			// fields.
			Name=(TextView)cellView.FindViewWithTag("Name");
			if (Name!=null)	Name.Text=Note.User;
			
			Notes=(TextView)cellView.FindViewWithTag("Notes");
			if (Notes!=null) Notes.Text=Note.NoteText;

			NoteDate = (TextView)cellView.FindViewWithTag("Date");
			// The date is shown as day, short month name and four-digit year, followed by
			// NoteDecimalTime.
			if (NoteDate!=null) NoteDate.Text=Note.NoteDate.ToString("dd-MMM-yyyy")+" "+Note.NoteDecimalTime;
			
			return cellView;
		}
		
		
		
	}
}
