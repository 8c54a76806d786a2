/*
 * Lets DataGridView cells be edited through two numeric input controls, and supplies a column and
 * cell that use the value-text control. The grid creates the editing control named by a cell's
 * EditType and gives it the grid and the row index. It then reads the control's Value back through
 * EditingControlFormattedValue. Every change to a control sets a valueChanged flag, which the grid
 * reads and clears through EditingControlValueChanged, and calls NotifyCurrentCellDirty. Both
 * change paths dereference EditingControlDataGridView, so the grid must be assigned before the
 * value first changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AppHelper;
using AppResource;
using AppWin32;

namespace AppControl {
    #region UpDownTextEditingControl

    /// <summary>
    /// Adapts MyUpDownText to the grid's editing-control contract; the grid sets the row index and
    /// grid properties before editing starts.
    /// </summary>
    public class UpDownTextEditingControl : MyUpDownText, IDataGridViewEditingControl {
        /// <summary>
        /// Set on every value change; the grid reads it to decide whether there is an edit to
        /// commit, and resets it through EditingControlValueChanged.
        /// </summary>
        private bool valueChanged;
        private int rowIndex;
        private DataGridView dataGridView;

        public UpDownTextEditingControl() {
            this.ValueChanged += UpDownTextEditingControl_ValueChanged;
        }
        /// <summary>
        /// Marks the control changed and tells the grid the current cell is dirty, which needs the
        /// grid already assigned.
        /// </summary>
        void UpDownTextEditingControl_ValueChanged(object sender, EventArgs e) {
            valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        public object EditingControlFormattedValue {
            get {
                return this.Value;
            }
            // Only decimal and string inputs are read. A string goes through decimal.Parse, which
            // throws on text such as "abc". Null or any other type, a boxed double 3.5 included,
            // becomes 0.
            set {
                decimal val;
                if(value is decimal) val = (decimal)value;
                else if(value is string) val = decimal.Parse((string)value);
                else val = default(decimal);
                this.Value = val;
            }
        }

        /// <summary>
        /// The error context is ignored; the grid gets the same value as the property getter.
        /// </summary>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
            // Apply the cell style's font to the control.
            this.Font = dataGridViewCellStyle.Font;
        }

        public int EditingControlRowIndex {
            get {
                return rowIndex;
            }
            set {
                rowIndex = value;
            }
        }

        /// <summary>
        /// Claiming every key keeps arrows, Home, End and similar keys inside the editor instead of
        /// letting the grid move the current cell.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) {
            return true;
        }

        public void PrepareEditingControlForEdit(bool selectAll) {
            // No preparation needs to be done.
        }

        public bool RepositionEditingControlOnValueChange {
            get {
                return true;
            }
        }

        public DataGridView EditingControlDataGridView {
            get {
                return dataGridView;
            }
            set {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged {
            get {
                return valueChanged;
            }
            set {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor {
            get {
                return base.Cursor;
            }
        }



        /// <summary>
        /// Repeats the handler's flag-and-notify steps, then lets the base class run its own change
        /// handling.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs) {
            // Notify the DataGridView that 
            // the contents of the cell have changed.
            valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }

    }

    
    #endregion

    #region DataGridViewValueTextColumn
    /// <summary>
    /// Column meant to hold DataGridViewValueTextCell cells; the grid copies CellTemplate for each
    /// new row.
    /// </summary>
    public class DataGridViewValueTextColumn : DataGridViewColumn {
        public DataGridViewValueTextColumn() : base(new DataGridViewValueTextCell()) {
        }

        public override DataGridViewCell CellTemplate {
            get {
                return base.CellTemplate;
            }
            // A null template skips the check. Any other value that is not a DataGridViewValueTextCell
            // throws InvalidCastException and leaves the existing template in place.
            set {
                // Ensure that the cell used for the template is a DataGridViewValueTextCell.
                if(value != null && !typeof(DataGridViewValueTextCell).IsAssignableFrom(value.GetType())) 
                    throw new InvalidCastException("Must be a DataGridViewValueTextCell");
                
                base.CellTemplate = value;
            }
        }
    }
    #endregion

    #region DataGridViewValueTextCell
    /// <summary>
    /// Text-box cell edited through TextEditingControl; it keeps the control it was last
    /// initialized with so ValueType can reach it later.
    /// </summary>
    public class DataGridViewValueTextCell : DataGridViewTextBoxCell {
        private TextEditingControl ctl ;
        /// <summary>
        /// Returned by ValueType whenever the base reports none, so such a cell is treated as
        /// holding doubles.
        /// </summary>
        private Type defaultValueType=typeof(double);
        public DataGridViewValueTextCell() : base() { }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            // Mono's text-box cell would put a text box of its own in place of the grid's editing
            // control, so the base, which parents the control on .NET, runs only there.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            
            // The cast holds because EditType names TextEditingControl, so the grid's current
            // editing control is of that type.
            ctl = (TextEditingControl)this.DataGridView.EditingControl;
            ctl.EditingControlDataGridView = this.DataGridView; // Mono sets it only after this call
            // Any value, with the cell value's decimals and at least six, so the cell keeps its
            // value and stores what is typed.
            decimal value = Value == null ? 0 : Convert.ToDecimal(Value);
            ctl.MinValue = decimal.MinValue;
            ctl.MaxValue = decimal.MaxValue;
            ctl.Places = Math.Max(6, MyUpDownText.DecimalsOf(value));
            // Set the value of the editing control to the current cell value.
            ctl.Value = value;
            // The EditingControl property below now returns ctl, so this hands the control its own
            // Name.
            ctl.DataBindingValue =this.EditingControl.Name;
            
           
        }
        public TextEditingControl EditingControl {
            get {
                return ctl;
            }
        }
        public override Type EditType {
            get {
                // Return the type of the editing contol
                return typeof(TextEditingControl);
            }
        }
        public override Type ValueType {
            // The getter changes the cached control each time the grid queries the type, and only
            // once a control has been cached.
            get {
                // Reset the editing value to zero if it is empty.
                if (ctl != null && ctl.Value.ToString() == "") ctl.Value = 0;
                                           

                // Use the default if the value type is null.
                return base.ValueType == null ? defaultValueType : base.ValueType;
            }
        }
        public override object DefaultNewRowValue {
            get {
                // Use zero as the default value.
                return 0;
            }
        }

    }

    #endregion

    #region TextEditingControl
    /// <summary>
    /// Same contract and behaviour as UpDownTextEditingControl, built on MyValueText;
    /// DataGridViewValueTextCell's EditType points here.
    /// </summary>
    public class TextEditingControl : MyValueText, IDataGridViewEditingControl {
        private bool valueChanged;
        private int rowIndex;
        private DataGridView dataGridView;

        public TextEditingControl() {
            this.ValueChanged += TextEditingControl_ValueChanged;
        }
        void TextEditingControl_ValueChanged(object sender, EventArgs e) {
            valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        public object EditingControlFormattedValue {
            // The text-box cell takes its formatted value as a string.
            get {
                return this.Value.ToString();
            }
            // Same decimal-or-string rule as the up-down editor: "abc" throws and a boxed int 7
            // becomes 0.
            set {
                decimal val;
                if(value is decimal) val = (decimal)value;
                else if(value is string) val = decimal.Parse((string)value);
                else val = default(decimal);
                this.Value = val;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
            // Apply the cell style's font to the control.
            this.Font = dataGridViewCellStyle.Font;
        }

        public int EditingControlRowIndex {
            get {
                return rowIndex;
            }
            set {
                rowIndex = value;
            }
        }

        /// <summary>
        /// Returning true for every key keeps navigation keys in the text box while editing.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey) {
            return true;
        }

        public void PrepareEditingControlForEdit(bool selectAll) {
            // No preparation needs to be done.
        }

        public bool RepositionEditingControlOnValueChange {
            get {
                return true;
            }
        }

        public DataGridView EditingControlDataGridView {
            get {
                return dataGridView;
            }
            set {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged {
            get {
                return valueChanged;
            }
            set {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor {
            get {
                return base.Cursor;
            }
        }



        /// <summary>
        /// Same flag-and-notify steps as the ValueChanged handler, followed by the base class's own
        /// handling.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs) {
            // Notify the DataGridView that 
            // the contents of the cell have changed.
            valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }

    }

   
    #endregion
}
