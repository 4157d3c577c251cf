/*
 * Shows a "New..." drop-down button whose popup menu lets the user pick a kind of linked item. The
 * constructor builds the controls, then assigns icons, then wires the handlers, and the last two
 * steps rely on fields the designer code creates. Clicking the button opens the menu. Choosing an
 * item stores the matching LinkedItemType in SelectedType and then raises OnTypeSelected, so
 * subscribers read SelectedType inside their handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Common;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace PELDEBEX.Client.Opportunity.Editor
{
    /// <summary>
    /// Drop-down button for choosing the type of linked item to create.
    /// </summary>
    public class ctrlItemSelector : DevExpress.XtraEditors.XtraUserControl
    {
        #region member variables


        /// <summary>
        /// This is a public delegate field, not an event, so any caller can replace or clear every
        /// handler with a plain assignment. It is invoked with the menu's sender and
        /// ItemClickEventArgs, not with this control.
        /// </summary>
        public EventHandler OnTypeSelected;

        private DevExpress.XtraEditors.DropDownButton m_cmdNew;
        private BarManager m_barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem m_mnuNote;
        private BarButtonItem m_mnuTask;
        private BarButtonItem m_mnuEmail;
        private BarButtonItem m_mnuCalendar;
        private PopupMenu m_ppMenu;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region  constructor
        public ctrlItemSelector()
        {
            InitializeComponent();
            // These calls must follow InitializeComponent, because InitControls and InitEvents use
            // the menu items and bar manager, which are null until then.
            InitControls();
            InitEvents();
        }


        #endregion



        public void InitControls()
        {
            // Both small and large images use the same list, and the ImageIndex values below pick
            // icons from it.
            m_barManager.Images = PELDEBEX.Client.Icon.ControlIconList.ImageList;
            m_barManager.LargeImages = PELDEBEX.Client.Icon.ControlIconList.ImageList;

            m_mnuNote.ImageIndex = PELDEBEX.Client.Icon.ControlIconList.Note;
            m_mnuCalendar.ImageIndex = PELDEBEX.Client.Icon.ControlIconList.Calendar;
            m_mnuTask.ImageIndex = PELDEBEX.Client.Icon.ControlIconList.Task;
            m_mnuEmail.ImageIndex = PELDEBEX.Client.Icon.ControlIconList.Email;

            this.m_cmdNew.ImageList = Icon.ControlIconList.ImageList;
            // Email stays in the menu and in the type mapping but is hidden, so the user can pick
            // only Note, Task or Calendar.
            m_mnuEmail.Visibility = BarItemVisibility.Never;
        }


        public LinkedItemType SelectedType
        {
            get { return m_selectedType; }
            private set { m_selectedType = value; }
        }
        /// <summary>
        /// These setters only relabel the menu items.
        /// </summary>
        public string NoteText
        {
            set { m_mnuNote.Caption = value; }
        }
        public string TaskText
        {
            set { m_mnuTask.Caption = value; }
        }
        public string EmailText
        {
            set { m_mnuEmail.Caption = value; }
        }
        public string CalendarText
        {
            set { m_mnuCalendar.Caption = value; }
        }

        /// <summary>
        /// Nothing guards against repeat calls: a second call subscribes each handler again, so one
        /// click would raise OnTypeSelected twice.
        /// </summary>
        public void InitEvents()
        {
            m_mnuNote.ItemClick += new ItemClickEventHandler(this.m_mnuItemClick);
            m_mnuCalendar.ItemClick += new ItemClickEventHandler(this.m_mnuItemClick);
            m_mnuTask.ItemClick += new ItemClickEventHandler(this.m_mnuItemClick);
            m_mnuEmail.ItemClick += new ItemClickEventHandler(this.m_mnuItemClick);
            this.m_cmdNew.Click += new EventHandler(this.m_cmdNew_Click);
        }

        private void m_cmdNew_Click(object sender, System.EventArgs e)
        {
            m_cmdNew.ShowDropDown();
        }



        /// <summary>
        /// Holds the enum's default value until the first menu choice.
        /// </summary>
        LinkedItemType m_selectedType;
        private void m_mnuItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {


            // A clicked item that matches none of the four leaves the previous selection in place,
            // yet the event below still fires.
            if (e.Item == m_mnuTask)
                SelectedType = LinkedItemType.Task;
            else if (e.Item == m_mnuNote)
                SelectedType = LinkedItemType.Note;
            else if (e.Item == m_mnuEmail)
                SelectedType = LinkedItemType.Email;
            else if (e.Item == m_mnuCalendar)
                SelectedType = LinkedItemType.Calendar;

            // The event is raised only after SelectedType is set, so handlers see the new value.
            if (OnTypeSelected != null)
                OnTypeSelected(sender, e);

        }





        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        #region dispose
        protected override void Dispose(bool disposing)
        {
            // The container owns m_ppMenu and m_barManager, which were created with it, so
            // disposing it releases both.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_cmdNew = new DevExpress.XtraEditors.DropDownButton();
            this.m_ppMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_mnuNote = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuTask = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuEmail = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuCalendar = new DevExpress.XtraBars.BarButtonItem();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            this.SuspendLayout();
            //
            // m_cmdNew
            //
            this.m_cmdNew.AllowFocus = false;
            this.m_cmdNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cmdNew.DropDownControl = this.m_ppMenu;
            this.m_cmdNew.Location = new System.Drawing.Point(0, 0);
            this.m_cmdNew.Name = "m_cmdNew";
            this.m_barManager.SetPopupContextMenu(this.m_cmdNew, this.m_ppMenu);
            this.m_cmdNew.Size = new System.Drawing.Size(89, 27);
            this.m_cmdNew.TabIndex = 4;
            this.m_cmdNew.Text = "New...";
            //
            // m_ppMenu
            //
            this.m_ppMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNote),
				new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuTask),
				new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEmail),
				new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCalendar)});
            this.m_ppMenu.Manager = this.m_barManager;
            this.m_ppMenu.Name = "m_ppMenu";
            //
            // m_mnuNote
            //
            this.m_mnuNote.Caption = "Note";
            this.m_mnuNote.Id = 0;
            this.m_mnuNote.LargeImageIndex = 0;
            this.m_mnuNote.Name = "m_mnuNote";
            //
            // m_mnuTask
            //
            this.m_mnuTask.Caption = "Task";
            this.m_mnuTask.Id = 1;
            this.m_mnuTask.LargeImageIndex = 2;
            this.m_mnuTask.Name = "m_mnuTask";
            //
            // m_mnuEmail
            //
            this.m_mnuEmail.Caption = "Email";
            this.m_mnuEmail.Id = 2;
            this.m_mnuEmail.LargeImageIndex = 3;
            this.m_mnuEmail.Name = "m_mnuEmail";
            //
            // m_mnuCalendar
            //
            this.m_mnuCalendar.Caption = "Appointment";
            this.m_mnuCalendar.Id = 3;
            this.m_mnuCalendar.LargeImageIndex = 1;
            this.m_mnuCalendar.Name = "m_mnuCalendar";
            //
            // m_barManager
            //
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				   this.m_mnuNote,
																				   this.m_mnuTask,
																				   this.m_mnuEmail,
																				   this.m_mnuCalendar});
            this.m_barManager.MaxItemId = 4;
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(89, 0);
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 27);
            this.barDockControlBottom.Size = new System.Drawing.Size(89, 0);
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 27);
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(89, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 27);
            //
            // ctrlItemSelector
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cmdNew);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ctrlItemSelector";
            this.Size = new System.Drawing.Size(89, 27);
            ((System.ComponentModel.ISupportInitialize)(this.m_ppMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


    }
}
