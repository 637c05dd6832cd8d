/*
 * Holds the data types for a CAN link. CANIDBits splits a 32-bit identifier, held in Temp, into
 * bit fields. CANId shows that identifier both as a whole int and through a CANIDBits created on
 * first use, and both views share the same Temp. OptionsInstalled keeps one flag per installable
 * option and compares two instances flag by flag. AvailableOption describes one option's
 * availability, click counts and file, tagged with an OptionType.
 */
using System;
using canlibCLSNET;

namespace Renritia.CANManager
{
    /// <summary>
    /// Fields within Temp, low bit first: Command 0–9, Source 10–15, Dest 16–21, Group 22, Type
    /// 23–25, Priority 26–28, Unused 29–31. Each getter masks and shifts Temp when it runs, so it
    /// always matches the current Temp.
    /// </summary>
    public class CANIDBits
    {
        /// <summary>
        /// The packed identifier. Every getter reads from it and every setter ORs into it; the
        /// other private fields only cache the last value read or written.
        /// </summary>
        private int _temp;
        private int _command;
        private int _source;
        private int _dest;
        private int _group;
        private int _type;
        private int _priority;
        private int _unused;

        public int Temp { get { return _temp; } set { _temp = value; } }

        public int Command
        {
            get
            {
                _command = _temp & 0x3FF;
                _command = _command;
                return _command;
            }
            // Setters OR the shifted value into Temp without clearing the field's old bits or
            // masking the value. A field is therefore meant to be written once, onto a Temp whose
            // bits there are zero. For example, from Temp 0, setting Command=1, Source=1 and
            // Dest=2 gives 0x20401.
            set { _command = value; _temp |= (int) _command; }
        }

        public int Source
        {
            get
            {
                // Example: Temp 0x20401 & 0xFC00 = 0x400, and shifting right by 10 gives Source 1.
                _source = _temp & 0xFC00;
                _source = _source >> 10;
                return _source;
            }
            // Source is six bits wide, so a value of 64 or more also sets bits in Dest.
            set { _source = value; _temp |= (int) (_source << 10); }
        }

        public int Dest
        {
            get
            {
                _dest = _temp & 0x3F0000;
                _dest = _dest >> 16;
                return _dest;
            }
            set { _dest = value; _temp |= (int) (_dest << 16); }
        }

        public int Group
        {
            get
            {
                // Group is a single bit, so it reads as 0 or 1.
                _group = _temp & 0x400000;
                _group = _group >> 22;
                return _group;
            }
            set { _group = value; _temp |= (int) (_group << 22); }
        }

        public int Type
        {
            get
            {
                _type = _temp & 0x3800000;
                _type = _type >> 23;
                return _type;
            }
            set { _type = value; _temp |= (int) (_type << 23); }
        }

        public int Priority
        {
            get
            {
                // Priority takes bits 26–28, the top three bits of a 29-bit identifier.
                _priority = _temp & 0x1C000000;
                _priority = _priority >> 26;
                return _priority;
            }
            set { _priority = value; _temp |= (int) (_priority << 26); }
        }

        public int Unused
        {
            get
            {
                _unused =  Convert.ToInt32(_temp & 0xE0000000);
                _unused = _unused >> 29;
                return _unused;
            }
            set { _unused = value; _temp |= (int) (_unused << 29); }
        }
    }

    public class CANId
    {
        /// <summary>
        /// Only a cache: Parts.Temp is the value Whole reads and writes.
        /// </summary>
        private int _whole;
        private CANIDBits _parts;

        public int Whole
        {
            get
            {
                // Whole re-reads Parts.Temp on every get, so changes made through Parts, or a
                // replaced Parts object, show up here.
                _whole = Parts.Temp;
                return _whole;
            }
            set
            {
                Parts.Temp = value;
                _whole = value;
            }
        }

        public CANIDBits Parts
        {
            get
            {
                // Created on first use, so Whole never sees a null Parts. Assigning null to Parts
                // makes the next read start over with Temp 0.
                if (_parts == null)
                {
                    _parts = new CANIDBits();
                }

                return _parts;
            }
            set { _parts = value; }
        }
    }

    /// <summary>
    /// The first twelve flags, with DataTrakAdvanced last, follow the order of OptionType's first
    /// 13 members, with Test4–Test11 matching Option_4–Option_11.
    /// </summary>
    public class OptionsInstalled
    {
        private bool _datatrak;
        private bool _intelliset;
        private bool _highAmbient;
        private bool _test4;
        private bool _test5;
        private bool _test6;
        private bool _test7;
        private bool _test8;
        private bool _test9;
        private bool _test10;
        private bool _test11;
        private bool _zeroHourMeter;

        public bool Datatrak
        {
            get { return _datatrak; }
            set { _datatrak = value; }
        }

        public bool Intelliset
        {
            get { return _intelliset; }
            set { _intelliset = value; }
        }

        public bool HighAmbient
        {
            get { return _highAmbient; }
            set { _highAmbient = value; }
        }

        public bool Test4
        {
            get { return _test4; }
            set { _test4 = value; }
        }

        public bool Test5
        {
            get { return _test5; }
            set { _test5 = value; }
        }

        public bool Test6
        {
            get { return _test6; }
            set { _test6 = value; }
        }

        public bool Test7
        {
            get { return _test7; }
            set { _test7 = value; }
        }

        public bool Test8
        {
            get { return _test8; }
            set { _test8 = value; }
        }

        public bool Test9
        {
            get { return _test9; }
            set { _test9 = value; }
        }

        public bool Test10
        {
            get { return _test10; }
            set { _test10 = value; }
        }

        public bool Test11
        {
            get { return _test11; }
            set { _test11 = value; }
        }

        public bool ZeroHourMeter
        {
            get { return _zeroHourMeter; }
            set { _zeroHourMeter = value; }
        }

        public bool DataTrakAdvanced { get; set; }

        public override bool Equals(object obj)
        {
            // Null, or any flag that differs, gives false. An obj of another type makes the cast
            // throw InvalidCastException instead of returning false.
            if (obj != null)
            {
                OptionsInstalled converted = (OptionsInstalled) obj;
                return Datatrak == converted.Datatrak &&
                       Intelliset == converted.Intelliset &&
                       HighAmbient == converted.HighAmbient &&
                       Test4 == converted.Test4 &&
                       Test5 == converted.Test5 &&
                       Test6 == converted.Test6 &&
                       Test7 == converted.Test7 &&
                       Test8 == converted.Test8 &&
                       Test9 == converted.Test9 &&
                       Test10 == converted.Test10 &&
                       Test11 == converted.Test11 &&
                       ZeroHourMeter == converted.ZeroHourMeter &&
                       DataTrakAdvanced == converted.DataTrakAdvanced;
            }

            return false;
        }
    }

    public class AvailableOption
    {
        private OptionType _type;
        private bool _available;
        /// <summary>
        /// The click counts are kept as text exactly as given; nothing in this type parses them.
        /// </summary>
        private string _totalClicks;
        private string _remainingClicks;
        private string _file;
        private bool _unlimited;
        private string _text;

        public OptionType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public bool Available
        {
            get { return _available; }
            set { _available = value; }
        }

        public string TotalClicks
        {
            get { return _totalClicks; }
            set { _totalClicks = value; }
        }

        public string RemainingClicks
        {
            get { return _remainingClicks; }
            set { _remainingClicks = value; }
        }

        public string File
        {
            get { return _file; }
            set { _file = value; }
        }

        public bool Unlimited
        {
            get { return _unlimited; }
            set { _unlimited = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
    }
    /// <summary>
    /// The options a unit can have installed (the names of OptionsInstalled's flags); the u_ form
    /// of each is the same option to be removed.
    /// </summary>
    public enum OptionType
    {
        /// <summary>
        /// Values 0–12 follow OptionsInstalled's flags in order. Each u_ member equals its
        /// counterpart plus 13; for example, u_HighAmbient is 15.
        /// </summary>
        Datatrak,
        Intelliset,
        HighAmbient,
        Option_4,
        Option_5,
        Option_6,
        Option_7,
        Option_8,
        Option_9,
        Option_10,
        Option_11,
        ZeroHourMeter,
        DataTrakAdvanced,
        u_Datatrak,
        u_Intelliset,
        u_HighAmbient,
        u_Option_4,
        u_Option_5,
        u_Option_6,
        u_Option_7,
        u_Option_8,
        u_Option_9,
        u_Option_10,
        u_Option_11,
        u_ZeroHourMeter,
        u_DataTrakAdvanced,
        /// <summary>
        /// An alias with the same value as Datatrak (0), so both spellings parse and compare equal.
        /// </summary>
        DataTrak = Datatrak
    }
}
