namespace Renritia.Common
{
    /// <summary>
    /// Members used by the USB message protocol (PriveDor) and by those who call it.
    /// </summary>
    public partial class Members
    {
        /// <summary>
        /// True while the sensor configuration (rather than the sensor capability) of the data
        /// recorder is read or written; the screens set it around their calls.
        /// </summary>
        public static bool isSensorConfig;

        /// <summary>
        /// The command given with a section when it is turned into a request message. The data link
        /// reads every command set with GetConfigurationData and writes it with SetConfigurationData,
        /// while each command set names the read and write under its own name; so those names are
        /// the same two values. The model number poll (MESSAGE) and the alarm reset read of the
        /// configuration (AlarmReset) are reads as well. The other input/output and intelliset
        /// commands have values of their own.
        /// </summary>
        public enum ZenithCommand
        {
            GetConfigurationData = 0,
            SetConfigurationData = 1,

            Read = GetConfigurationData,
            READ = GetConfigurationData,
            ReadZenithCommand = GetConfigurationData,
            READ_UNIT_CONFIG = GetConfigurationData,
            CLICK_READ = GetConfigurationData,
            Retrieve = GetConfigurationData,
            ReadUnitData = GetConfigurationData,
            ReadData = GetConfigurationData,
            COMMAND_TYPE_7 = GetConfigurationData,
            MESSAGE = GetConfigurationData,
            AlarmReset = GetConfigurationData,

            Write = SetConfigurationData,
            WriteZenithCommand = SetConfigurationData,
            WRITE_UNIT_CONFIG = SetConfigurationData,
            CLICK_WRITE = SetConfigurationData,
            StoreToActuator = SetConfigurationData,
            SendUnitData = SetConfigurationData,
            WriteOverrideData = SetConfigurationData,
            COMMAND_TYPE_6 = SetConfigurationData,

            OverrideAccessControlRead = 2,
            OverrideAccessControlWrite = 3,
            ReadOverrideData = 4,
            ReadOverrideFlag = 5,
            WriteOverrideFlag = 6,
            COMMAND_TYPE_5 = 7
        }

        /// <summary>
        /// Result of a command handler: APPL_NO_ERROR is the success value that the request builder
        /// waits for.
        /// </summary>
        public static class ErrorCodes
        {
            public static class ErrorCode
            {
                public const int APPL_NO_ERROR = 0;
            }
        }

        /// <summary>
        /// Status byte of a controller reply.
        /// </summary>
        public enum ErrorCode : byte
        {
            SUCCESS = 0x00
        }

        /// <summary>
        /// Result of a command handler.
        /// </summary>
        public static class SWConstants
        {
            public const int SUCCESS = 0;
        }

        /// <summary>
        /// Parameters that the command handlers treat by themselves: the trip start and trip comment
        /// enumeration ids of the trip start command set, and the unit model number element (used
        /// by its name).
        /// </summary>
        public enum UniqueParameterEnum
        {
            TRIPSTART = 0,
            TRIPCOMMENT = 1,
            UnitModelNo
        }

        /// <summary>
        /// Command ids (first byte of the command data) of the hour meter command set.
        /// </summary>
        public enum HourMeterCommands : byte
        {
            READ_HOUR_METER_VALUE = 0x00,
            WRITE_HOUR_METER_VALUE = 0x01,
            READ_HRMTR_MAINTTRGR = 0x02,
            WRITE_HRMTR_MAINTTRGR = 0x03,
            READ_HRMTR_MAINTTRGR_EXTN = 0x04,
            WRITE_HRMTR_MAINTTRGR_EXTN = 0x05,
            READ_HRMTR_ASSOC = 0x06,
            WRITE_HRMTR_ASSOC = 0x07,
            READ_HRMTRTRGR_TMR_STS = 0x08
        }

        /// <summary>
        /// Command ids (first byte of the command data) of the intelliset command set.
        /// </summary>
        public enum IntellisetCommands : byte
        {
            READ_INTELLISET_STATUS = 0x00,
            ACTIVATE_INTELLISET = 0x01,
            READ_INTELLISET_NAME = 0x02
        }
    }
}
