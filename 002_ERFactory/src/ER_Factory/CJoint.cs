/*
 * Holds one named joint's state: a decimal Value, a Cart value and a lower and upper limit. Each
 * is a plain get/set property over a private field, with nothing computed or checked.
 */
using System;

namespace ER_Factory
{
    class CJoint
    {
        /********private variables*********/
        string _strNameJoint;
        decimal _dJoint3v;
        decimal _dJoint3vCart;
        decimal _dJoint3vLowerLimit;
        decimal _dJoint3vUpperLimit;
        /*******public functions**********/

        public CJoint(String str)
        {
            // Only the name is set here; Value, Cart and both limits start at decimal zero until a
            // caller assigns them.
            this.Name = str;
        }
        public String Name
        {
            get
            {
                return this._strNameJoint;
            }

            set
            {
                this._strNameJoint = value;
            }
        }
        public decimal Value
        {
            get
            {
                return this._dJoint3v;
            }

            set
            {
                this._dJoint3v = value;
            }
        }








        public decimal Cart
        {

            get
            {
                return this._dJoint3vCart;
            }

            set
            {
                this._dJoint3vCart = value;
            }
        }

        /// <summary>
        /// Neither limit setter checks the other limit or Value, so callers must keep Value between
        /// LowerLimit and UpperLimit themselves.
        /// </summary>
        public decimal LowerLimit
        {

            get
            {
                return this._dJoint3vLowerLimit;
            }

            set
            {
                this._dJoint3vLowerLimit = value;
            }
        }



        public decimal UpperLimit
        {

            get
            {
                return this._dJoint3vUpperLimit;
            }

            set
            {
                this._dJoint3vUpperLimit = value;
            }
        }

    }
}
