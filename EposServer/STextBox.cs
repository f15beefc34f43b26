/*
 * Text box that keeps the shared SendMessageBean in step with whichever STextBox the user is
 * working in. Focusing or clicking binds the box through ChangeDl and pushes its caret position
 * and text. Key releases update the caret position.
 */
using System;
using System.Windows.Forms;

namespace EposServer
{
    public class STextBox : TextBox
    {


        protected override void OnTextChanged( EventArgs e )
        {
            // Text changes in a box that is not the bound one are not forwarded.
            if ( SendMessageBean.Tx.Equals( this ) )
            {
                SendMessageBean.SetMsgIndex( SelectionStart );
                SendMessageBean.SetTranMsg( Text );
            }
            base.OnTextChanged( e );
        }

        protected override void OnGotFocus( EventArgs e )
        {
            BindSoftKeyBoard();
            base.OnGotFocus( e );
        }


        protected override void OnKeyUp( KeyEventArgs e )
        {
            // Updated on every key release so that later text changes use the current caret
            // position.
            SendMessageBean.SetMsgIndex( SelectionStart );
            base.OnKeyUp( e );
        }

        protected override void OnClick( EventArgs e )
        {
            BindSoftKeyBoard();
            base.OnClick( e );
        }

        private void BindSoftKeyBoard()
        {
            if ( !SendMessageBean.Tx.Equals( this ) )
            {
                SendMessageBean.ChangeDl( this );
            }
            SendMessageBean.SetMsgIndex( SelectionStart );
            SendMessageBean.SetTranMsg( Text );
        }
    }
}
