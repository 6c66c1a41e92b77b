/*
 * Extends a DevExpress nav bar group so that expanding or collapsing can be vetoed and observed.
 * The group keeps its own expanded flag, which starts false, and reports it instead of the base
 * value. Each set raises ExpandChanging first. It then changes the base state and raises
 * ExpandChanged with the new value only when CanExpand is true, no handler cancelled and the value
 * differs.
 */
using DevExpress.XtraNavBar;
using System;
using System.ComponentModel;

namespace ER_Factory
{
    public class MyNavBarGroup : NavBarGroup
    {
        private bool _Expanded = false;
        private bool _CanExpand = true;

        public MyNavBarGroup() : base() { }
        public MyNavBarGroup(string caption) : base(caption) { }
        public override bool Expanded
        {
            get
            {
                return this._Expanded;
            }
            // ExpandChanging fires even when nothing will change; with CanExpand false, for
            // example, a handler sees the request but no ExpandChanged follows.
            set
            {

                CancelEventArgs e = new CancelEventArgs();
                e.Cancel = false;
                OnExpandChanging(e);
                if (CanExpand && !e.Cancel && this._Expanded != value)
                {
                    base.Expanded = this._Expanded = value;
                    OnExpandChanged(new ExpandedEventArgs(value));
                }
            }
        }

        public virtual bool CanExpand
        {
            get
            {
                return this._CanExpand;
            }
            set
            {
                this._CanExpand = value;
            }
        }

        public event EventHandler<ExpandedEventArgs> ExpandChanged;
        protected virtual void OnExpandChanged(ExpandedEventArgs e)
        {
            if (ExpandChanged != null)
                ExpandChanged(this, e);
        }
        public event EventHandler<CancelEventArgs> ExpandChanging;
        protected virtual void OnExpandChanging(CancelEventArgs e)
        {
            if (ExpandChanging != null)
                ExpandChanging(this, e);
        }
    }


    public class ExpandedEventArgs : EventArgs
    {
        private bool _Expanded;
        public ExpandedEventArgs()
        {
            this.Expanded = false;
        }
        public ExpandedEventArgs(bool expanded)
        {
            this.Expanded = expanded;
        }
        public bool Expanded
        {
            get { return this._Expanded; }
            set { this._Expanded = value; }
        }
    }
}
