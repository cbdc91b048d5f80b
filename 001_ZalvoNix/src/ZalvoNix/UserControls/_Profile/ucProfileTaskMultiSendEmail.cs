/*
 * Shows three identical send-email task editors on tabs and acts as one profile settings view.
 * SetControlValues gives the editors task indexes 0, 1 and 2, loads each from the profile, titles
 * each tab with its number and active state, then fits the control's height to the first editor.
 * Handlers added in Load retitle a tab whenever its editor's active state changes.
 * GetControlValues and IsValid pass the profile to all three editors in tab order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;
using PDFShared.Classes;

namespace ZalvoNix.UserControls._Profile
{
	public partial class ucProfileTaskMultiSendEmail : UserControl, IProfileSettingsView
	{
		public ucProfileTaskMultiSendEmail()
		{
			// Runs before InitializeComponent attaches the VisibleChanged handler, so UpdateSize
			// is not called here.
			this.Visible = false;

			this.InitializeComponent();
		}

		private void ucProfileTaskMultiSendEmail_Load(object sender, EventArgs e)
		{
			// Each handler is tied to a fixed tab index, so tab order must match editor order.
			this.vwTaskSendEmail1.OnActiveChanged += (se, ea) => { this.tcTasks.TabPages[0].Text = this.GetTabPageText(0, ((ucProfileTaskSendEmail)se).Active); };
			this.vwTaskSendEmail2.OnActiveChanged += (se, ea) => { this.tcTasks.TabPages[1].Text = this.GetTabPageText(1, ((ucProfileTaskSendEmail)se).Active); };
			this.vwTaskSendEmail3.OnActiveChanged += (se, ea) => { this.tcTasks.TabPages[2].Text = this.GetTabPageText(2, ((ucProfileTaskSendEmail)se).Active); };
		}

		public TaskSettings.Types TaskType { get; set; }

		public void SetTaskText(string text)
		{
			this.lblTaskType.Text = text;
		}

		private ucProfileTaskSendEmail[] GetTaskViews()
		{
			return new[] { this.vwTaskSendEmail1, this.vwTaskSendEmail2, this.vwTaskSendEmail3 };
		}

		public void GetControlValues(Profile profile)
		{
			foreach (ucProfileTaskSendEmail vw in this.GetTaskViews())
			{
				vw.GetControlValues(profile);
			}
		}

		public void SetControlValues(Profile profile)
		{
			void SetTaskStore(ucProfileTaskSendEmail vw, int taskIndex)
			{
				vw.TaskType = this.TaskType;
				vw.TaskIndex = taskIndex;
				vw.SetControlValues(profile);
				this.tcTasks.TabPages[taskIndex].Text = this.GetTabPageText(taskIndex, vw.Active);
			}

			this.SetTaskText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.SendEmail) ?? "");

			int i = 0;
			foreach (ucProfileTaskSendEmail vw in this.GetTaskViews())
			{
				SetTaskStore(vw, i++);
			}

			this.UpdateSize();
		}

		private void UpdateSize()
		{
			// The tab header height and the page's padding are added to the first task view. With
			// the designer sizes: (689 - 661) + 6 + 705 = 739, then 27 + 10 + 739 = 776 for the whole
			// control.
			this.tcTasks.Height = (this.tcTasks.Height - this.tabPage1.Height) + this.tabPage1.Padding.Vertical + this.vwTaskSendEmail1.Height;
			this.Height = this.lblTaskType.Height + this.pnlLine.Height + this.tcTasks.Height;
		}

		public bool IsValid(Profile profile)
		{
			bool GetIsValidTaskView(int taskIndex)
			{
				if (!this.GetTaskViews()[taskIndex].IsValid(profile))
				{
					// The first invalid editor's tab is brought to the front and checking stops,
					// so later editors are not validated.
					this.tcTasks.SelectedTab = this.tcTasks.TabPages[taskIndex];
					return false;
				}

				return true;
			}

			for (int i = 0; i < this.GetTaskViews().Length; i++)
			{
				if (!GetIsValidTaskView(i))
				{
					return false;
				}
			}

			return true;
		}

		public string GetFormattedCaption(string caption)
		{
			// With two active editors, "Send" becomes "Send (2)"; with none, the caption is
			// returned unchanged.
			int count = this.GetTaskViews().Count(v => v.Active);
			if (this.GetTaskViews().Count(v => v.Active) <= 0)
			{
				return caption;
			}

			return string.Format(caption + " ({0})", count);
		}

		private string GetTabPageText(int tabIndex, bool active)
		{
			// The localized title gets the one-based number, so index 1 reads as tab 2, and the
			// active marker is appended only for active editors.
			return this.tcTasks.TabPages[tabIndex].Text = string.Format(GlobalStrings.ÜbermittlungNrX, tabIndex + 1) +
				(active ? " (" + GlobalStrings.aktivKleinGeschrieben + ")" : "");
		}

		private void ucProfileTaskMultiSendEmail_VisibleChanged(object sender, EventArgs e)
		{
			// Recomputes the height from the first editor's current height on each visibility
			// change.
			this.UpdateSize();
		}
	}
}
