/*
 * Hosts one Project at a time in a PropertyGrid and drives its file life cycle from a File menu.
 * Every project that becomes current passes through ShowProject, which sets the project's owner
 * window, the field and the grid selection together. That covers the empty project built at
 * start-up, one created at a chosen path and one loaded from disk. Save writes to the project's
 * own path, or to one asked for when it has none, and then refreshes the grid.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CodeGeneratorPro.Components;

namespace CodeGeneratorPro
{
	/// <summary>
	/// Main window: edits the current project in a PropertyGrid
	/// </summary>
	public class MainForm : Form
	{
		private PropertyGrid _propertyGrid = new PropertyGrid();
		private Project _project;

		public MainForm()
		{
			this.Text = "CodeGeneratorPro";
			this._propertyGrid.Dock = DockStyle.Fill;

			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("&File");
			file.DropDownItems.Add("&New...", null, this.New_Click);
			file.DropDownItems.Add("&Open...", null, this.Open_Click);
			file.DropDownItems.Add("&Save", null, this.Save_Click);
			menu.Items.Add(file);

			this.Controls.Add(this._propertyGrid);
			// The menu is added after the Fill-docked grid, so it is docked first and takes the
			// top edge. The grid then fills the space left below it.
			this.Controls.Add(menu);
			this.MainMenuStrip = menu;

			this.ShowProject(new Project());
		}

		private void ShowProject(Project project)
		{
			project.OwnerWindow = this;
			this._project = project;
			this._propertyGrid.SelectedObject = project;
		}

		private string AskFilePath()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					return dialog.FileName;
				// Cancelling gives null, and both callers treat null as "do nothing".
				return null;
			}
		}

		private void New_Click(object sender, EventArgs e)
		{
			string path = this.AskFilePath();
			if (path != null)
				this.ShowProject(Project.CreateProjectFile(path));
		}

		private void Open_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						// Load runs before ShowProject, so a file that fails to deserialize never
						// replaces the project shown.
						this.ShowProject(Project.Load(dialog.FileName));
					}
					catch (SerializationException ex)
					{
						// The current project stays open
						MessageBox.Show(this, dialog.FileName + " is not a project file. " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void Save_Click(object sender, EventArgs e)
		{
			// A project that has no file yet is saved where the user chooses
			string path = this._project.FilePath == null ? this.AskFilePath() : this._project.FilePath;
			if (path != null)
			{
				Project.Save(path, ref this._project);
				// The refresh redraws whatever Save changed on the project. _project was passed by
				// ref, so Save may also have replaced it.
				this._propertyGrid.Refresh();
			}
		}
	}
}
