/*
 * Extends ListView with HScroll and VScroll events, raised from WndProc when the control receives
 * horizontal or vertical scroll messages. The handlers run before the base WndProc, so the
 * ListView has not yet handled the scroll when they fire. Handlers are stored in private delegate
 * fields behind explicit event accessors.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace iNotepad.Controls
{
	/// <summary>
	/// Represents a derived implemetation of ListView control
	/// </summary>
	public class ScrollListView : ListView
	{
		public ScrollListView(): base()
		{
		}

		/// <summary>
		/// Adds the control to the given container, which then tracks it as a component; a null
		/// container throws here.
		/// </summary>
		public ScrollListView(IContainer container) : this()
		{
			container.Add(this);
		}

		#region Declarations

        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;       
        private System.EventHandler m_HScroll;        
        private System.EventHandler m_VScroll;

        protected override void WndProc(ref Message m)
        {
           if ( m.Msg == WM_HSCROLL )
           {
               if ( m_HScroll != null )
                   m_HScroll(this, new EventArgs() );
           }
           else if ( m.Msg == WM_VSCROLL )
           {
               if ( m_VScroll != null )
                   m_VScroll(this, new EventArgs() );
           }

           // Every message is passed on, so the ListView still performs the scroll and handles all
           // other messages.
           base.WndProc(ref m);
        }


		/// <summary>
        /// Scroll event for Horizontal bar
		/// </summary>
		public event EventHandler HScroll
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_HScroll+= value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_HScroll-= value;
			}
		}
		/// <summary>
		/// Scroll event for Vertical bar
		/// </summary>
		public event EventHandler VScroll
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_VScroll+= value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_VScroll-= value;
			}
		}
        #endregion
	}
}
