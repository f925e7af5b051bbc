/*
 * Customers editing form. InitializeComponent builds the controls and binds three textboxes to
 * fields of customersBO1, which is also the form's PrimaryBusinessObject, with update and delete
 * concurrency set to hash-value verification. The constructor then loads every Customers row into
 * that business object.
 */
using System.Windows.Forms;
using MicroFour.StrataFrame.Business;

namespace ConcurrencyBugSample
{
	/// <summary>
	/// A form showing how to use the MaintenanceFormToolStrip.
	/// </summary>
	public class Form2 : MicroFour.StrataFrame.UI.Windows.Forms.StandardForm
	{
		protected MicroFour.StrataFrame.UI.Windows.Forms.GradientFormHeader GradientFormHeader1;
		private MicroFour.StrataFrame.UI.Windows.Forms.Label label3;
		private MicroFour.StrataFrame.UI.Windows.Forms.Label label2;
		private MicroFour.StrataFrame.UI.Windows.Forms.Label label1;
		private MicroFour.StrataFrame.UI.Windows.Forms.Textbox textbox3;
		/// <summary>
		/// Created with the components container, so Dispose releases it along with the container's
		/// other parts.
		/// </summary>
		private CustomersBO customersBO1;
		private MicroFour.StrataFrame.UI.Windows.Forms.Textbox textbox2;
		private MicroFour.StrataFrame.UI.Windows.Forms.Textbox textbox1;

		protected ToolStripContainer ToolStripContainer1;
		protected MicroFour.StrataFrame.UI.Windows.Forms.MaintenanceFormToolStrip MaintenanceFormToolStrip1;

		private System.ComponentModel.IContainer components = null;

		public Form2()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates customersBO1; before that call the
			// field is null.
			customersBO1.FillDataTable("SELECT * FROM Customers");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			// Only an explicit Dispose releases the container's parts.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.GradientFormHeader1 = new MicroFour.StrataFrame.UI.Windows.Forms.GradientFormHeader(this.components);
			this.ToolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.label3 = new MicroFour.StrataFrame.UI.Windows.Forms.Label();
			this.label2 = new MicroFour.StrataFrame.UI.Windows.Forms.Label();
			this.label1 = new MicroFour.StrataFrame.UI.Windows.Forms.Label();
			this.textbox3 = new MicroFour.StrataFrame.UI.Windows.Forms.Textbox();
			this.customersBO1 = new ConcurrencyBugSample.CustomersBO(this.components);
			this.textbox2 = new MicroFour.StrataFrame.UI.Windows.Forms.Textbox();
			this.textbox1 = new MicroFour.StrataFrame.UI.Windows.Forms.Textbox();
			this.MaintenanceFormToolStrip1 = new MicroFour.StrataFrame.UI.Windows.Forms.MaintenanceFormToolStrip();
			this.ToolStripContainer1.ContentPanel.SuspendLayout();
			this.ToolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.ToolStripContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// GradientFormHeader1
			// 
			this.GradientFormHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.GradientFormHeader1.Location = new System.Drawing.Point(0, 0);
			this.GradientFormHeader1.Name = "GradientFormHeader1";
			this.GradientFormHeader1.ParentContainer = this;
			this.GradientFormHeader1.PropertyToLocalize = "Title";
			this.GradientFormHeader1.Size = new System.Drawing.Size(575, 60);
			this.GradientFormHeader1.TabIndex = 0;
			// 
			// ToolStripContainer1
			// 
			// 
			// ToolStripContainer1.ContentPanel
			// 
			this.ToolStripContainer1.ContentPanel.Controls.Add(this.label3);
			this.ToolStripContainer1.ContentPanel.Controls.Add(this.label2);
			this.ToolStripContainer1.ContentPanel.Controls.Add(this.label1);
			this.ToolStripContainer1.ContentPanel.Controls.Add(this.textbox3);
			this.ToolStripContainer1.ContentPanel.Controls.Add(this.textbox2);
			this.ToolStripContainer1.ContentPanel.Controls.Add(this.textbox1);
			this.ToolStripContainer1.ContentPanel.Size = new System.Drawing.Size(575, 431);
			this.ToolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ToolStripContainer1.Location = new System.Drawing.Point(0, 60);
			this.ToolStripContainer1.Name = "ToolStripContainer1";
			this.ToolStripContainer1.Size = new System.Drawing.Size(575, 456);
			this.ToolStripContainer1.TabIndex = 1;
			this.ToolStripContainer1.Text = "ToolStripContainer1";
			// 
			// ToolStripContainer1.TopToolStripPanel
			// 
			this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.MaintenanceFormToolStrip1);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.IgnoreManageReadOnlyState = true;
			this.label3.Location = new System.Drawing.Point(120, 143);
			this.label3.Name = "label3";
			this.label3.ParentContainer = this;
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "LastName";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.IgnoreManageReadOnlyState = true;
			this.label2.Location = new System.Drawing.Point(120, 101);
			this.label2.Name = "label2";
			this.label2.ParentContainer = this;
			this.label2.Size = new System.Drawing.Size(54, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "FirstName";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.IgnoreManageReadOnlyState = true;
			this.label1.Location = new System.Drawing.Point(120, 56);
			this.label1.Name = "label1";
			this.label1.ParentContainer = this;
			this.label1.Size = new System.Drawing.Size(72, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Customer Key";
			// 
			// textbox3
			// 
			this.textbox3.BindingEditable = true;
			this.textbox3.BindingField = "cust_LastName";
			this.textbox3.BindingFormat = "Text";
			this.textbox3.BusinessObject = this.customersBO1;
			this.textbox3.BusinessObjectEvaluated = true;
			this.textbox3.Location = new System.Drawing.Point(217, 143);
			this.textbox3.Name = "textbox3";
			this.textbox3.Size = new System.Drawing.Size(220, 20);
			this.textbox3.TabIndex = 2;
			// 
			// customersBO1
			// 
			this.customersBO1.DeleteConcurrencyType = MicroFour.StrataFrame.Data.ConcurrencyTypeOptions.VerifyUsingHashValue;
			this.customersBO1.ParentContainer = this;
			this.customersBO1.RowVersionOrTimestampColumn = "cust_Version";
			this.customersBO1.SynchronizingObject = this;
			this.customersBO1.UpdateConcurrencyType = MicroFour.StrataFrame.Data.ConcurrencyTypeOptions.VerifyUsingHashValue;
			// 
			// textbox2
			// 
			this.textbox2.BindingEditable = true;
			this.textbox2.BindingField = "cust_FirstName";
			this.textbox2.BindingFormat = "Text";
			this.textbox2.BusinessObject = this.customersBO1;
			this.textbox2.BusinessObjectEvaluated = true;
			this.textbox2.Location = new System.Drawing.Point(217, 101);
			this.textbox2.Name = "textbox2";
			this.textbox2.Size = new System.Drawing.Size(220, 20);
			this.textbox2.TabIndex = 1;
			// 
			// textbox1
			// 
			this.textbox1.BindingEditable = true;
			this.textbox1.BindingField = "cust_pk";
			this.textbox1.BusinessObject = this.customersBO1;
			this.textbox1.BusinessObjectEvaluated = true;
			this.textbox1.Location = new System.Drawing.Point(217, 56);
			this.textbox1.Name = "textbox1";
			this.textbox1.Size = new System.Drawing.Size(220, 20);
			this.textbox1.TabIndex = 0;
			// 
			// MaintenanceFormToolStrip1
			// 
			this.MaintenanceFormToolStrip1.AllowMerge = false;
			this.MaintenanceFormToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.MaintenanceFormToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.MaintenanceFormToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.MaintenanceFormToolStrip1.Name = "MaintenanceFormToolStrip1";
			this.MaintenanceFormToolStrip1.ParentContainer = this;
			this.MaintenanceFormToolStrip1.Size = new System.Drawing.Size(575, 25);
			this.MaintenanceFormToolStrip1.Stretch = true;
			this.MaintenanceFormToolStrip1.TabIndex = 0;
			this.MaintenanceFormToolStrip1.Text = "MaintenanceFormToolStrip1";
			this.MaintenanceFormToolStrip1.UseAlternateThemeColors = true;
			// 
			// Form2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(575, 516);
			this.Controls.Add(this.ToolStripContainer1);
			this.Controls.Add(this.GradientFormHeader1);
			this.Name = "Form2";
			this.PrimaryBusinessObject = this.customersBO1;
			this.Text = "Customers";
			this.ToolStripContainer1.ContentPanel.ResumeLayout(false);
			this.ToolStripContainer1.ContentPanel.PerformLayout();
			this.ToolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.ToolStripContainer1.TopToolStripPanel.PerformLayout();
			this.ToolStripContainer1.ResumeLayout(false);
			this.ToolStripContainer1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
