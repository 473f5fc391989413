/*
 * A text box for typing the URL of a picture. It blocks keystrokes outside ASCII letters, digits
 * and a few URL punctuation characters. On every text change it refreshes a tooltip showing the
 * current text and revalidates the text. Validation reports a failure by throwing, and
 * OnTextChanged catches this and shows the message through the ErrorProvider.
 */
using System;
using System.Windows.Forms;

namespace ExtendedControls
{
    /// <summary>
    /// This is Textbox which allows only check URL to picture.
    /// </summary>
    public class ExtendedTextBox : System.Windows.Forms.TextBox
    {
        private ErrorProvider errorProvider;
        private ToolTip toolTip;

        public ExtendedTextBox()
        {
            this.AcceptsReturn = false;
            errorProvider = new ErrorProvider();
            toolTip = new ToolTip();
        }

        /// <summary>
        /// Override method which validate characters on textbox
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as backspace always pass. Printable characters pass only if
            // they are ASCII letters, digits or one of - . : _ ~ / & ?, so a space or % is
            // blocked.
            char keyChar = e.KeyChar;
            // exclude contorl symbols
            if (!char.IsControl(keyChar))
            {
                if (keyChar < 'A' || keyChar > 'Z')
                {
                    if (keyChar < 'a' || keyChar > 'z')
                    {
                        if (keyChar < '0' || keyChar > '9')
                        {
                            if (keyChar != '-' && keyChar != '.' && keyChar != ':' 
                                && keyChar != '_' && keyChar != '~' && keyChar != '/' 
                                && keyChar != '&' && keyChar != '?')	// not in allowed characters
                            {	
                                // was not a match
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Override method which validate text of textBox
        /// </summary>
        protected override void OnTextChanged(System.EventArgs e)
        {
            // The tooltip is reset on every change so that it shows the whole current text under
            // the fixed hint.
            toolTip.SetToolTip(this, "Write exact Url to some picture!\n" + this.Text);

            try
            {
                ValidatingCodeOfInputTextBox();
            }
            catch (Exception ex)
            {
                errorProvider.SetError(this, ex.Message);
            }
            base.OnTextChanged(e);
        }
		
        private void ValidatingCodeOfInputTextBox()
        {
            if (this.Text.Length == 0)
            {
                throw new Exception("This is a required field.");
            }
            else if (!System.Text.RegularExpressions.Regex.IsMatch(this.Text,@"(http|https|ftp)://([\w-]+\.)+(com|net|org)"))
            {
                throw new Exception("Http Address is not in the Correct Format");
            }
            else
            {
                errorProvider.SetError(this, "");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.errorProvider != null)
                {
                    this.errorProvider.Dispose();
                }

                if (this.toolTip != null)
                {
                    this.toolTip.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
