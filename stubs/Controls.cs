// Stands in for the outside framework's Windows Forms controls, which can't be had here: plain
// controls with only the members that the project's forms use.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MicroFour.StrataFrame.Business;

namespace MicroFour.StrataFrame.UI.Windows.Forms
{
	/// <summary>
	/// A form that works one business object.
	/// </summary>
	public class StandardForm : Form
	{
		public BusinessObject PrimaryBusinessObject { get; set; }
	}

	/// <summary>
	/// The band at the top of a form, showing the form's title on a gradient.
	/// </summary>
	public class GradientFormHeader : Control
	{
		public GradientFormHeader(IContainer container)
		{
			container.Add(this);
		}

		public ContainerControl ParentContainer { get; set; }
		public string PropertyToLocalize { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			using (var brush = new LinearGradientBrush(ClientRectangle, Color.SteelBlue, Color.White, LinearGradientMode.Horizontal))
			using (var font = new Font(Font.FontFamily, 14, FontStyle.Bold))
			{
				e.Graphics.FillRectangle(brush, ClientRectangle);
				TextRenderer.DrawText(e.Graphics, ParentContainer.Text, font, new Point(12, 18), Color.White);
			}
		}
	}

	public class Label : System.Windows.Forms.Label
	{
		public bool IgnoreManageReadOnlyState { get; set; }
		public ContainerControl ParentContainer { get; set; }
	}

	/// <summary>
	/// A textbox that shows one field of its business object's current record, and writes what is typed into it.
	/// </summary>
	public class Textbox : TextBox
	{
		private BusinessObject businessObject;
		private bool showing;

		public bool BindingEditable
		{
			get { return !ReadOnly; }
			set { ReadOnly = !value; }
		}

		public string BindingField { get; set; }
		public string BindingFormat { get; set; }
		public bool BusinessObjectEvaluated { get; set; }

		public BusinessObject BusinessObject
		{
			get { return businessObject; }
			set
			{
				businessObject = value;
				businessObject.Navigated += (sender, e) => ShowField();
			}
		}

		private void ShowField()
		{
			showing = true;
			Text = Convert.ToString(businessObject.CurrentRow?[BindingField]);
			showing = false;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (!showing && businessObject?.CurrentRow != null)
			{
				businessObject.CurrentRow[BindingField] = Text.Length == 0 ? (object)DBNull.Value : Text;
			}
		}
	}

	/// <summary>
	/// The buttons that move through, add, delete, save and undo the records of its form's primary business object.
	/// </summary>
	public class MaintenanceFormToolStrip : ToolStrip
	{
		public MaintenanceFormToolStrip()
		{
			AddButton("First", businessObject => businessObject.Navigate(0));
			AddButton("Previous", businessObject => businessObject.Navigate(businessObject.CurrentRowIndex - 1));
			AddButton("Next", businessObject => businessObject.Navigate(businessObject.CurrentRowIndex + 1));
			AddButton("Last", businessObject => businessObject.Navigate(int.MaxValue));
			AddButton("New", businessObject => businessObject.Add());
			AddButton("Delete", businessObject => businessObject.DeleteCurrentRow());
			AddButton("Save", businessObject => businessObject.Save());
			AddButton("Undo", businessObject => businessObject.Undo());
		}

		public StandardForm ParentContainer { get; set; }
		public bool UseAlternateThemeColors { get; set; }

		private void AddButton(string text, Action<BusinessObject> action)
		{
			Items.Add(text, null, (sender, e) =>
			{
				try
				{
					action(ParentContainer.PrimaryBusinessObject);
				}
				catch (DBConcurrencyException exception)
				{
					MessageBox.Show(exception.Message, ParentContainer.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			});
		}
	}
}
