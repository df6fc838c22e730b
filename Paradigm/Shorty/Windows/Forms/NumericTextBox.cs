#region Using Statements
using System;
using System.Globalization;
using System.Windows.Forms;
#endregion

namespace Paradigm.Shorty.Windows.Forms
{
    /// <summary>
    /// A TextBox that takes only a number: digits, one decimal point and, when
    /// AllowNegative is set, a leading minus sign.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private bool allowNegative = true;
        private bool zeroIsValid = true;
        private uint numericPrecision = 8;
        private uint numericScaleOnFocus = 2;
        private uint numericScaleOnLostFocus = 2;
        /// <summary>
        /// Holds the last non-zero value that was in Text. It starts at 0, which is what comes back
        /// if no non-zero value was ever entered.
        /// </summary>
        private decimal lastValidValue;

        #region Properties

        public bool AllowNegative
        {
            get { return allowNegative; }
            set { allowNegative = value; }
        }

        /// <summary>
        /// When false, a zero typed in is replaced by the last valid value on leaving the box.
        /// </summary>
        public bool ZeroIsValid
        {
            get { return zeroIsValid; }
            set { zeroIsValid = value; }
        }

        /// <summary>
        /// Most digits the number may have.
        /// </summary>
        public uint NumericPrecision
        {
            get { return numericPrecision; }
            set { numericPrecision = value; }
        }

        /// <summary>
        /// Decimals shown while the box has the focus.
        /// </summary>
        public uint NumericScaleOnFocus
        {
            get { return numericScaleOnFocus; }
            set { numericScaleOnFocus = value; }
        }

        /// <summary>
        /// Decimals shown while the box does not have the focus.
        /// </summary>
        public uint NumericScaleOnLostFocus
        {
            get { return numericScaleOnLostFocus; }
            set { numericScaleOnLostFocus = value; }
        }

        /// <summary>
        /// The number in Text (0 when Text holds none).
        /// </summary>
        public decimal NumericValue
        {
            get
            {
                decimal value;
                // A failed parse leaves value at 0, so empty or unreadable text reads as 0.
                // Parsing uses the current culture.
                decimal.TryParse(Text, NumberStyles.Number, NumberFormatInfo.CurrentInfo, out value);
                return value;
            }
            set
            {
                // For example, 3.14159 with scale 2 becomes "3.14". Setting Text also runs
                // OnTextChanged.
                Text = value.ToString("F" + (Focused ? numericScaleOnFocus : numericScaleOnLostFocus));
            }
        }

        #endregion

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string decimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // Builds the text as it would be after the key replaces the selection, so the checks
            // judge the result.
            string newText = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());

            if (char.IsDigit(e.KeyChar))
                e.Handled = newText.Replace(decimalSeparator, "").Replace("-", "").Length > numericPrecision;
            else if (e.KeyChar == '-')
                e.Handled = !allowNegative || newText.LastIndexOf('-') != 0;
            else if (e.KeyChar.ToString() == decimalSeparator)
                e.Handled = newText.IndexOf(decimalSeparator) != newText.LastIndexOf(decimalSeparator);
            else
                e.Handled = !char.IsControl(e.KeyChar);

            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Zero is not recorded, so the previous non-zero value is kept.
            if (NumericValue != 0)
                lastValidValue = NumericValue;
            base.OnTextChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Assigning the value to itself reformats Text with the focus scale.
            NumericValue = NumericValue;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Focused is already false here, so the lost-focus scale is used.
            NumericValue = (NumericValue == 0 && !zeroIsValid) ? lastValidValue : NumericValue;
        }
    }
}
