/*
 * A bottom-docked WinForms control that shows the current position in an IBindingList and moves
 * through it with First, Previous, Next and Last buttons, a typed position box, and New, Delete,
 * Save and Cancel buttons. Once the control has loaded and a list is set, it takes a
 * BindingManagerBase from the parent's BindingContext and listens to its PositionChanged event and
 * the list's ListChanged event; both lead to UpdatePosition, which refreshes the display and
 * enables or disables the buttons. An ItemChanged notification marks the entry dirty, and each
 * navigation step first runs ConfirmChanges to settle that state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZALNOMEX.AppFramework.Winforms
{
    /// <summary>
    /// Displays the current entry in a list with optional buttons to move
    /// forward or backward through the list.
    /// </summary>
    [Obsolete("Use the new winforms control BindingNavigator", false)]
    public class ListNavigator : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.TextBox ctlPosition;
        private System.Windows.Forms.Label lblItemCount;
        private System.Windows.Forms.Button btnLast;

        /// <summary>
        /// Combined with the list's own AllowNew in UpdateButtons, so both must be true for the New
        /// button to be enabled.
        /// </summary>
        private bool m_AllowNew = true;
        /// <summary>
        /// Set only by the Load handler; until then AddEventHandlersForList does nothing, so a List
        /// assigned before Load is wired up when Load fires.
        /// </summary>
        private bool m_ControlHasLoaded;
        /// <summary>
        /// True from the first ItemChanged notification until ConfirmChanges, Save or Cancel runs,
        /// and tracks whether the Save and Cancel buttons are enabled.
        /// </summary>
        private bool m_CurrentIsDirty;
        private bool m_AllowDelete = false;
        private bool m_ConfirmObjectChanges = false;
        /// <summary>
        /// Read only when handlers are attached, so changing it has no effect until the List is
        /// assigned again.
        /// </summary>
        private string m_DataMember = string.Empty;
        /// <summary>
        /// Looked up once and then cached.
        /// </summary>
        private System.Windows.Forms.Control m_FirstControlOnParent = null;

        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components;
        private System.ComponentModel.IBindingList m_List;
        /// <summary>
        /// Remains null until AddEventHandlersForList runs; it is not cleared when handlers are
        /// removed.
        /// </summary>
        private System.Windows.Forms.BindingManagerBase m_BindingManager;

        /// <summary>
        /// Delete, Save and Cancel start disabled and no child takes a tab stop; the "of 10" label
        /// text stays until UpdatePosition first runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListNavigator));
            this.btnLast = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.ctlPosition = new System.Windows.Forms.TextBox();
            this.lblItemCount = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // btnLast
            //
            this.btnLast.BackColor = System.Drawing.SystemColors.Control;
            this.btnLast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
            this.btnLast.Location = new System.Drawing.Point(212, 4);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(36, 23);
            this.btnLast.TabIndex = 5;
            this.btnLast.TabStop = false;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            //
            // btnNext
            //
            this.btnNext.BackColor = System.Drawing.SystemColors.Control;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Location = new System.Drawing.Point(172, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(36, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.TabStop = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            //
            // btnPrevious
            //
            this.btnPrevious.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.Location = new System.Drawing.Point(44, 4);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(36, 23);
            this.btnPrevious.TabIndex = 2;
            this.btnPrevious.TabStop = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            //
            // btnFirst
            //
            this.btnFirst.BackColor = System.Drawing.SystemColors.Control;
            this.btnFirst.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
            this.btnFirst.Location = new System.Drawing.Point(4, 4);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(36, 23);
            this.btnFirst.TabIndex = 1;
            this.btnFirst.TabStop = false;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            //
            // ctlPosition
            //
            this.ctlPosition.Location = new System.Drawing.Point(84, 5);
            this.ctlPosition.Name = "ctlPosition";
            this.ctlPosition.Size = new System.Drawing.Size(36, 20);
            this.ctlPosition.TabIndex = 3;
            this.ctlPosition.TabStop = false;
            this.ctlPosition.Text = "1";
            this.ctlPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ctlPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctlPosition_KeyDown);
            //
            // lblItemCount
            //
            this.lblItemCount.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblItemCount.Location = new System.Drawing.Point(124, 8);
            this.lblItemCount.Name = "lblItemCount";
            this.lblItemCount.Size = new System.Drawing.Size(44, 20);
            this.lblItemCount.TabIndex = 5;
            this.lblItemCount.Text = "of 10";
            this.lblItemCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnNew
            //
            this.btnNew.BackColor = System.Drawing.SystemColors.Control;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.Location = new System.Drawing.Point(252, 4);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(36, 23);
            this.btnNew.TabIndex = 6;
            this.btnNew.TabStop = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            //
            // btnDelete
            //
            this.btnDelete.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDelete.Location = new System.Drawing.Point(516, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 23);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.TabStop = false;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // btnSave
            //
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Location = new System.Drawing.Point(312, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Enabled = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(376, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // ListNavigator
            //
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnCancel,
                                                                          this.btnSave,
                                                                          this.btnDelete,
                                                                          this.btnNew,
                                                                          this.lblItemCount,
                                                                          this.ctlPosition,
                                                                          this.btnFirst,
                                                                          this.btnPrevious,
                                                                          this.btnNext,
                                                                          this.btnLast});
            this.Name = "ListNavigator";
            this.Size = new System.Drawing.Size(580, 32);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Detaching from the list here stops a list that outlives the control from calling back
        /// into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveEventHandlersForList();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Starts docked at the bottom, matching the DefaultValue on the Dock override, so the
        /// designer does not record that setting.
        /// </summary>
        public ListNavigator()
        {
            InitializeComponent();
            this.Dock = DockStyle.Bottom;

            this.Load += new EventHandler(Control_Load);
            this.BindingContextChanged += new EventHandler(Control_BindingContextChanged);
        }

        #region Properties

        [Category("Layout"), Description("The docking location of the control, indicating which borders are docked to the container."), DefaultValue(DockStyle.Bottom)]
        public override DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }

        [Category("List Navigator"), Description("The List that the Navigator control is bound to. The List must implement IBindingList")]
        [TypeConverter(typeof(System.ComponentModel.ReferenceConverter))]
        [DefaultValue(null)]
        public IBindingList List
        {
            get { return m_List; }
            // Handlers are detached from the old list before the swap and attached to the new one
            // after, so a replaced list never keeps calling back into this control. Both steps are
            // skipped at design time. The New and Delete buttons follow the new list's AllowNew
            // and AllowRemove.
            set
            {
                if (IsDesignMode() == false)
                    RemoveEventHandlersForList();

                m_List = value;
                UpdateButtons();

                if (IsDesignMode() == false)
                    AddEventHandlersForList();
            }
        }

        [Category("List Navigator"), Description("The DataMember in the List that the Navigator control is bound to."), DefaultValue("")]
        public string DataMember
        {
            get { return m_DataMember; }
            set { m_DataMember = value; }
        }

        [Category("List Navigator"), Description("If true the Navigator control will ask the user to confirm changes to the current List entry before navigating to another entry."), DefaultValue(false)]
        public bool ConfirmObjectChanges
        {
            get { return m_ConfirmObjectChanges; }
            set { m_ConfirmObjectChanges = value; }
        }


        [Category("List Navigator"), Description("If true the Navigator control will allow new entries to be added to the List."), DefaultValue(true)]
        public bool AllowNew
        {
            get { return m_AllowNew; }
            // Re-evaluates the buttons at once so the change shows without waiting for a list
            // event.
            set { m_AllowNew = value; UpdateButtons(); }
        }

        [Category("List Navigator"), Description("If true the Navigator control will allow entries to be deleted from the List."), DefaultValue(false)]
        public bool AllowDelete
        {
            get { return m_AllowDelete; }
            set { m_AllowDelete = value; UpdateButtons(); }
        }


        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Uses the parent's BindingContext, so the manager is the one shared with the parent's
        /// bound controls and moving its Position moves them too. UpdatePosition runs at the end to
        /// show the starting position.
        /// </summary>
        private void AddEventHandlersForList()
        {
            if (m_ControlHasLoaded == false || m_List == null)
                return;

            // Lists that do not raise change notifications are still navigated, but adds, deletes
            // and edits are not picked up.
            if (m_List.SupportsChangeNotification)
                m_List.ListChanged += new ListChangedEventHandler(List_ListChangedEvent);
            if (m_DataMember.Length == 0)
                m_BindingManager = this.Parent.BindingContext[m_List];
            else
                m_BindingManager = this.Parent.BindingContext[m_List, m_DataMember];

            m_BindingManager.CurrentChanged += new EventHandler(this.BindingManager_CurrentChanged);
            m_BindingManager.PositionChanged += new EventHandler(this.BindingManager_PositionChanged);

            this.UpdatePosition();
        }

        /// <summary>
        /// Removal with new delegate instances works because delegates compare equal by target and
        /// method.
        /// </summary>
        private void RemoveEventHandlersForList()
        {
            if (m_List == null)
                return;

            if (m_List.SupportsChangeNotification)
                m_List.ListChanged -= new ListChangedEventHandler(List_ListChangedEvent);

            if (m_BindingManager != null)
            {
                m_BindingManager.CurrentChanged -= new EventHandler(this.BindingManager_CurrentChanged);
                m_BindingManager.PositionChanged -= new EventHandler(this.BindingManager_PositionChanged);
            }
        }

        /// <summary>
        /// Shows a 1-based position and the item count, then enables buttons by position. For
        /// example, Position 0 of 5 shows "1" and "of 5", with Next and Last enabled and First and
        /// Previous disabled.
        /// </summary>
        private void UpdatePosition()
        {
            this.SetFocusToParentFirstControl();
            
            //Populate the position textbox
            this.ctlPosition.Text = (m_BindingManager.Position + 1).ToString();
            
            //Pupulate the item count 
            int itemCount = m_List.Count;
            this.lblItemCount.Text = "of " + itemCount.ToString();

            //Configure the 'delete' button 
            if (itemCount < 1)
                this.btnDelete.Enabled = false;
            else
                this.btnDelete.Enabled = m_AllowDelete;

            //Configure the 'next' and 'last' buttons
            if (m_BindingManager.Position == itemCount - 1)
            {
                this.btnNext.Enabled = false;
                this.btnLast.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
                this.btnLast.Enabled = true;
            }

            //Configure the 'previous' and 'first' buttons
            if (m_BindingManager.Position < 1)
            {
                this.btnPrevious.Enabled = false;
                this.btnFirst.Enabled = false;
            }
            else
            {
                this.btnPrevious.Enabled = true;
                this.btnFirst.Enabled = true;
            }
        }

        /// <summary>
        /// Moves focus only when it is inside this control, for example in the position box after
        /// Enter, so that it lands on the parent's first focusable control.
        /// </summary>
        private void SetFocusToParentFirstControl()
        {
            if (this.ContainsFocus)
            {
                if (this.m_FirstControlOnParent == null)
                    FindFirstControlOnParent();

                if (!(m_FirstControlOnParent == null))
                    m_FirstControlOnParent.Focus();
            }
        }

        /// <summary>
        /// Keeps the focusable control with the lowest TabIndex. The strict comparison keeps the
        /// first one found on ties, and the loop stops early on 0 because no lower index is
        /// possible.
        /// </summary>
        private void FindFirstControlOnParent()
        {
            int tabIndex = int.MaxValue;

            if (this.Parent.Controls.Count > 0)
                foreach (Control control in this.Parent.Controls)
                    if (control.CanFocus)
                        if (control.TabIndex < tabIndex)
                        {
                            tabIndex = control.TabIndex;
                            m_FirstControlOnParent = control;
                            if (tabIndex == 0)
                                return;
                        }
        }

        /// <summary>
        /// Without a list, the buttons follow only this control's own flags. With a list, both this
        /// control and the list must allow the action.
        /// </summary>
        private void UpdateButtons()
        {
            if (m_List == null)
            {
                btnNew.Enabled = m_AllowNew;
                btnDelete.Enabled = m_AllowDelete;
                return;
            }

            btnNew.Enabled = (m_AllowNew && m_List.AllowNew);
            btnDelete.Enabled = (m_AllowDelete && m_List.AllowRemove);
        }

        private bool IsDesignMode()
        {
            if (this.Site != null && this.Site.DesignMode)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Does nothing unless the entry is dirty. With confirmation on, the user's answer commits
        /// or cancels the edit. With it off, only the dirty state and the Save and Cancel buttons
        /// are reset, and neither EndCurrentEdit nor CancelCurrentEdit is called.
        /// </summary>
        private void ConfirmChanges()
        {
            if (this.m_CurrentIsDirty)
            {
                if (m_ConfirmObjectChanges)
                {
                    DialogResult result = MessageBox.Show(this, "Do you want to save the changes you have made?",
                        "Confirm Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                        m_BindingManager.EndCurrentEdit();
                    else
                        m_BindingManager.CancelCurrentEdit();
                }
                btnSave.Enabled = false;
                btnCancel.Enabled = false;
                m_CurrentIsDirty = false;
            }
        }

        /// <summary>
        /// Only the first change enables Save and Cancel; later changes leave the state as it is.
        /// </summary>
        private void OnItemChanged()
        {
            if (!m_CurrentIsDirty)
            {
                btnSave.Enabled = true;
                btnCancel.Enabled = true;
                m_CurrentIsDirty = true;
            }
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Parent and its BindingContext are needed to attach, which is why attaching waits for
        /// Load.
        /// </summary>
        private void Control_Load(object sender, System.EventArgs e)
        {
            m_ControlHasLoaded = true;
            AddEventHandlersForList();
        }

        private void Control_BindingContextChanged(object sender, System.EventArgs e)
        {
        }

        private void BindingManager_CurrentChanged(object sender, EventArgs e)
        {
        }

        private void BindingManager_PositionChanged(object sender, EventArgs e)
        {
            UpdatePosition();
        }

        /// <summary>
        /// ItemChanged marks the entry dirty before refreshing; the other listed change types only
        /// refresh, and types not listed are ignored.
        /// </summary>
        private void List_ListChangedEvent(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    UpdatePosition();
                    break;
                case ListChangedType.ItemAdded:
                    UpdatePosition();
                    break;
                case ListChangedType.ItemChanged:
                    OnItemChanged();
                    UpdatePosition();
                    break;
                case ListChangedType.ItemDeleted:
                    UpdatePosition();
                    break;
                case ListChangedType.ItemMoved:
                    UpdatePosition();
                    break;
            }
        }

        private void btnFirst_Click(object sender, System.EventArgs e)
        {
            if (m_List != null)
            {
                this.ConfirmChanges();
                m_BindingManager.Position = 0;
            }
        }

        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
            if (m_List != null)
            {
                this.ConfirmChanges();
                // The Previous button is disabled at Position 0, so this normally stays within
                // range.
                m_BindingManager.Position -= 1;
            }
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            if (m_List != null)
            {
                ConfirmChanges();
                m_BindingManager.Position += 1;
            }
        }

        /// <summary>
        /// Computes the last index from the list count and assigns it only when it differs, so no
        /// PositionChanged is raised when already there.
        /// </summary>
        private void btnLast_Click(object sender, System.EventArgs e)
        {
            if (m_List != null)
            {
                ConfirmChanges();

                int index = m_List.Count - 1;
                if (m_BindingManager.Position != index)
                    m_BindingManager.Position = index;
            }
        }

        /// <summary>
        /// Settles pending changes, adds an entry, jumps to the last entry, then marks it dirty so
        /// the new entry can be saved or cancelled. The ConfirmChanges call inside btnLast_Click
        /// does nothing here because the dirty state has just been cleared.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            if (m_List != null)
            {
                ConfirmChanges();
                m_List.AddNew();
                btnLast_Click(this, null);
                OnItemChanged();
            }
        }

        private void ctlPosition_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) && m_List != null)
            {
                try
                {
                    // A non-numeric or out-of-range entry raises FormatException or
                    // OverflowException and is ignored, leaving the position unchanged. For
                    // example, typing "3" moves to Position 2.
                    int val = Convert.ToInt32(this.ctlPosition.Text);
                    // Changes are settled only after the text parses, so a bad entry does not
                    // trigger the confirmation prompt.
                    ConfirmChanges();
                    m_BindingManager.Position = val - 1;

                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            }
        }

        /// <summary>
        /// Commits the current edit and clears the dirty state; focus moves to New, which may have
        /// been disabled by the click.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            m_BindingManager.EndCurrentEdit();
            m_CurrentIsDirty = false;
            btnNew.Focus();
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// Like Save, but discards the edit instead of committing it.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            m_BindingManager.CancelCurrentEdit();
            m_CurrentIsDirty = false;
            btnNew.Focus();
            btnSave.Enabled = false;
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// The prompt defaults to No; on Yes, the binding manager's current item is removed from
        /// the list, which then raises ItemDeleted and refreshes the display.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (m_List != null)
            {
                DialogResult result = MessageBox.Show(this.ParentForm, "Are you sure you want to delete this entry?", "Confirm Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                    m_List.Remove(m_BindingManager.Current);
                      
            }
        }
        #endregion Event Handlers

    }
}
