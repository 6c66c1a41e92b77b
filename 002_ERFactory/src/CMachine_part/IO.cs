using System;

namespace CMachine_part
{
    /// <summary>
    /// One IO signal of a device: its owner (_FatherName), direction, digital or analog type and
    /// index in the owner's list. _ExternalLink names the signal it is wired to.
    /// </summary>
    [Serializable]
    public class IO
    {
        public enum IO_In_Out
        {
            Input,
            Output
        }

        public enum IO_D_A
        {
            IO_DIGITAL,
            IO_ANALOG
        }

        public string _name;
        public string _FatherName;
        public string _ExternalLink = "";
        public int _Id;
        public IO_In_Out _In_Or_Out;
        public IO_D_A _Type;

        public IO(string fatherName, IO_In_Out inOut, int id, IO_D_A type)
        {
            _FatherName = fatherName;
            _In_Or_Out = inOut;
            _Id = id;
            _Type = type;
            // e.g. DI0, DO5, AI3
            _name = (type == IO_D_A.IO_DIGITAL ? "D" : "A") + (inOut == IO_In_Out.Input ? "I" : "O") + id;
        }

        /// <summary>The signal's name, as lists show it.</summary>
        public override string ToString()
        {
            return _name;
        }
    }

    /// <summary>Digital signal.</summary>
    [Serializable]
    public class DIO : IO
    {
        bool _value;

        public DIO(string fatherName, IO_In_Out inOut, int id)
            : base(fatherName, inOut, id, IO_D_A.IO_DIGITAL)
        {
        }

        public bool VALUE
        {
            get { return _value; }
            set { _value = value; }
        }
    }

    /// <summary>Analog signal.</summary>
    [Serializable]
    public class AIO : IO
    {
        double _value;

        public AIO(string fatherName, IO_In_Out inOut, int id)
            : base(fatherName, inOut, id, IO_D_A.IO_ANALOG)
        {
        }

        public double VALUE
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
