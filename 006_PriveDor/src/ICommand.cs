using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace PriveDor
{
    /// <summary>
    /// Contract for one command type: the request is built into an ArrayList of bytes and the reply
    /// is parsed back into the section, both giving a StatusCodes value.
    /// </summary>
    public interface ICommand
    {
        byte CommandID { get; set; }
        byte ValidBitMapBits { set; get; }
        /// <summary>
        /// Meant to match ValidBitMapBits; Utilities.CheckValidBitMapBits compares a bitmap against
        /// such a bit count.
        /// </summary>
        System.Collections.ArrayList BitMappedList { get; set; }
        /// <summary>
        /// This method is used to create the request based on the section and command to be processed.
        /// </summary>
        /// <param name="section">Section</param>
        /// <param name="Command">Command</param>
        /// <param name="response">Data Array List</param>
        /// <returns>Status code</returns>
        int CreateRequest(Renritia.Common.ISection section, Renritia.Common.Members.ZenithCommand Command, out System.Collections.ArrayList response ); 
        /// <summary>
        /// This methode is used to process the section, Once the  section is successsfully processed, it will asign value to the SectionElement by parsing ReponseMsg.
        /// </summary>
        /// <param name="response"> Response Message (Either Read Response or Write Response.</param>
        /// <param name="section">Section</param>
        /// <returns>Status code</returns>
        int ProcessResponse(byte[] response, ref Renritia.Common.ISection section);
        void SetElement();
        void GetElement();

    }

    /// <summary>
    /// Values 0x64 to 0x72 come from checks made on this side when a transfer is handled; the small
    /// values below them are separate codes. General failure, unknown field, out of range and write
    /// protected are single bits 0x01 to 0x08, while 0x09 to 0x0B are plain numbers that share bits
    /// with those, so they cannot be combined as flags.
    /// </summary>
    public static class StatusCodes
    {
        /// <summary>
        /// The only success value; 0x6D and 0x70 also mark usable replies but are not equal to it.
        /// </summary>
        public const int USB_STATUS_SUCCESS = 0X00; // Success

        /// <summary>
        /// This error code is returned when a response is received from USB without proper Message Pattern(SYNYC1 & SYNYC2)
        /// </summary>
        public const int USB_STATUS_INVALID_MESSAGE_PATTERN = 0x0064;
        /// <summary>
        /// This error code is returned when a response is received from USB with inconsistent Message Type 
        /// </summary>
        public const int USB_STATUS_INVALID_MESSAGETYPE = 0x0065;
        /// <summary>
        /// This error code is returned when a response is received from USB with inconsistent DestinationId 
        /// </summary>
        public const int USB_STATUS_INVALID_DESTINATION_IDENTIFIER = 0x0066;
        /// <summary>
        /// This error code is returned when a response is received from USB without source Id byte
        /// </summary>
        public const int USB_STATUS_INVALID_SOURCE_IDENTIFIER = 0x0067;
        /// <summary>
        /// This error code is returned when a response is received from USB through invalid transmission packet
        /// </summary>
        public const int USB_STATUS_INVALID_PACKET = 0x0068;

        /// <summary>
        /// This error code is returned when a response is received from USB with  invalid CRC byte
        /// </summary>
        public const int USB_STATUS_INVALID_CRC = 0x0069; //invalid CRC

        /// <summary>
        /// This error code is returned when a response is received from USB with inconsistent DataLength byte
        /// </summary>
        public const int USB_STATUS_INVALID_DATALENGTH = 0x006A;
        /// <summary>
        /// This error code is returned when a response is received from USB with inconsistent Command Data
        /// </summary>
        public const int USB_STATUS_INVALID_COMMAND_DATA = 0X006B;
        /// <summary>
        /// This error code is returned when a response is received from USB with inconsistent Unique Parameter Id.
        /// </summary>
        public const int USB_STATUS_INVALID_UNIQUE_PARAMETER_ID = 0x006C;
        /// <summary>
        /// This response is returned when a valid response is received from USB. It needsto be further processed by other sections.
        /// </summary>
        public const int USB_STATUS_VALID_RESPONSE = 0x006D;
        /// <summary>
        /// This error code is returned when the response is received from USB with Busy Status Code.
        /// </summary>
        public const int USB_STATUS_CONTROLLER_BUSY_RESPONSE = 0x006E;
        /// <summary>
        /// This error code is returned in response, when there is no response from USB.
        /// </summary>
        public const int USB_STATUS_TIMED_OUT_RESPONSE = 0x006F;
        /// <summary>
        /// This error code is returned when the multi-packet request is processed succesfully.
        /// This is also applied for the packet request where the response containes partial Command data.
        /// </summary>
        public const int USB_STATUS_PARTIAL_READ_SUCCESS = 0X0070;
        /// <summary>
        /// This Status code is returned when within the Data section the address of Data Section which is returned with the repsonse is not consistent with the address sent with the request.
        /// </summary>
        public const int USB_STATUS_INVALID_DATA_SECTION = 0X0071;
        /// <summary>
        /// This Status code is returned when there exist a request with only Write command elements. 
        /// </summary>
        public const int USB_STATUS_NO_READ_COMMAND = 0x0072;

        public const int USB_STATUS_GENERAL_FAILURE = 0X0001; // General failure

        public const int USB_STATUS_UNKNOWN_FIELD = 0X0002; // Unknown field
        
        public const int USB_STATUS_OUT_OF_RANGE = 0X0004; //Out of range

        public const int USB_STATUS_WRITE_PROTECTED = 0X0008; // Write Protected
        
        /// <summary>
        /// Declared without the four-digit padding used above; the value is the same.
        /// </summary>
        public const int USB_STATUS_PROCESSING_COMMAND = 0X09;
        public const int USB_STATUS_FAILED_CRC = 0X0A;

        public const int USB_STATUS_SRC_NOTAUTH_CMDSET = 0X0B;
    }
}
