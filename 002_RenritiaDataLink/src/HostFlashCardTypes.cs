/*
 * Declares the enumerations the data-link code shares for parser results, file types, message
 * types, offline storage devices and card types; USBDevice, for example, tags each DeviceInfo it
 * builds with enum_OfflineDevice.USB.
 */
namespace Renritia.DataLink
{
    /// <summary>
    /// Members take the implicit values 0, 1 and 2 in declaration order.
    /// </summary>
    public enum HEX_PARSER_CODE
    {
        PARSE_OK,
        PARSE_COMPLETE,
        PARSE_INVALID_FILE        
    }

    /// <summary>
    /// Only BEX is set explicitly to 0; the rest count up, so SET is 1, DCX 2 and PROGRAM 3.
    /// </summary>
    public enum enum_FileType
    {
        BEX = 0x00,
        SET,
        DCX,
        PROGRAM

    }

    /// <summary>
    /// Values are positional from ADVANCED = 0, so ZENITH is 2 and QNTRAX 3; inserting a member
    /// anywhere but the end renumbers every later one.
    /// </summary>
    public enum enum_MessageType
    {
        ADVANCED = 0x00,
        STANDARD,
        ZENITH,
        // Message types of the other controller families that the UI tells apart.
        QNTRAX,
        SUMMIT,
        ElectricOrbit8,
        ElectricOrbit3,
        SureTrac,
        DACmessage,
        DGRmessage,
        DGHmessage,
        ACK_MSG,
        ZAP_MESSAGE,
        ZSM_MESSAGE,
        SSM_MESSAGE,
        Extended,
        ICPROTOCOL,
        STANDARDTYPE77021,
        ConfigurationDetails_EvapConfigurations,
        OnlineController_AdditionalInfo,
        ConfigurationDetails_WithoutEvapConfigurations,
        APX,
        T800D,
        MESSAGE_TYPE_SELBEREL,
        T800,
        Setup,
        SCCMessage,
        e_RX,
        MicroBridgeR3,
        PM_ND_Data_Recorder_CT411,
        TRUTECTIP880,
        MX,
        Online,
        ConfigurationUpdate,
        SETMESSAGE,
        SupraV3NetworkMessage,
        EbmMessage,
        ApplicationMessageWithUnitSelection,
        Lite,
        Cond_Probe,
        IO_Messages,
        GuardianV2,
        STANDARDMODELREAD,
        AIRGARD,
        ZenithStar,
    }

    public enum enum_OfflineDevice
    {
        PCMCIA = 0x00,
        USB,
        BRIROREN_TECH_PRO,
        Miata,
        NOT_DEFINED,
        File,
        CommPortDevice,
        enum_CONNECT_SERIAL,
    }

    /// <summary>
    /// Implicitly numbered from EXTRACTION = 0, which puts MAINTENANCE at 14 and NONE at 15.
    /// </summary>
    public enum enum_CardType
    {
        EXTRACTION = 0,
        PROGRAM_ONLY,
        PC_OPTION,
        UNFORMATTED,
        MFG_TEST,
        APP_TEST,
        MEM_TEST,
        PROGRAM_AND_CONFIG,
        CONFIG_ONLY,
        SMARTSET_AND_PROGRAM,
        SMARTSET_ONLY,
        PC_UNLIMITED_OPTION_FOR_MFG,
        PC_OPTION_UNINSTALL,
        PC_UNLIMITED_OPTION_UNINSTALL,
        MAINTENANCE,
        NONE,
        EdMetric,
        AdvancedSet,
        CreateSetAndIntelliSetData,
    }

    public enum enum_SmartSetSubType
    {
        CONFIGURATION = 0,
        INTELLISET = 1
    }
}
