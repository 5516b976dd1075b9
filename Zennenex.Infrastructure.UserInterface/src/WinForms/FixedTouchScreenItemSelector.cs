/*
 * Declares an exception that carries no message or data, and event arguments that pass one item of
 * type TEntity to subscribers.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms
{
    public class NoItemToSelectException : Exception
    {
        public NoItemToSelectException()
            :base()
        {
            
        }
    }

    public class TouchScreenItemSelectorEventArgs<TEntity> : EventArgs
    {
        public TouchScreenItemSelectorEventArgs(TEntity item)
        {
            Item = item;
        }

        public TEntity Item { get; set; }
    }
}
