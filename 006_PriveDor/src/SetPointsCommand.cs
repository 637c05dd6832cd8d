/*
 * Exchanges set-point values with a device using a parameter bitmap. A request is the command
 * byte, the bitmap bit count from ValidBitMapBits, and the bitmap bytes from BitMappedList sent
 * last byte first. A write then appends four float bytes per set bit, in ascending parameter ID.
 * The bitmap is built through Utilities calls rather than instance fields, so each request must
 * run CreateBitMappedList, then SetBitMappedList for each element, then the two getters, in that
 * order. A reply carries the status, the bit count and two bitmaps, implemented and valid, which
 * are reversed so that BitArray bit i stands for parameter ID i. A read reply then writes values
 * onto the section's elements; a write reply compares the two bitmaps and records locked
 * compartments for status 32.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using static Renritia.Common.Members;

namespace PriveDor
{
  internal class SetPointsCommand : ICommand
  {
    private const byte READ_SETPOINT_COMMAND = 0x00;
    private const byte WRITE_SETPOINT_COMMAND = 0x01;

    private byte commandID;
    private ArrayList lstCommandData = new ArrayList();
    /// <summary>
    /// Elements of the section being parsed, keyed by parameter enumeration ID.
    /// </summary>
    private Dictionary<int, ISectionElement> SectElementsdic = new Dictionary<int, ISectionElement>();
    /// <summary>
    /// Float bytes per parameter ID for the write being built; cleared at the start of each write.
    /// </summary>
    private Dictionary<int, ArrayList> SetPointDataDict = new Dictionary<int, ArrayList>();
    private ArrayList bitMappedList = new ArrayList();
    private byte validBitMapBits;
    /// <summary>
    /// Status of the last request or reply; ParseReadResponse sets it to 112 when a requested
    /// parameter comes back invalid.
    /// </summary>
    private byte status;

    /// <summary>
    /// Read position in the reply, shared by ParseReadResponse and GetCommandValue.
    /// </summary>
    private int CurrentIndex;


    #region ICommand Members

    /// <summary>
    /// Both accessors throw, so reading or assigning this property raises an exception.
    /// </summary>
    public byte TypeOfSenOrActuator
    {
      get { throw new Exception("The method or operation is not implemented."); }
      set { throw new Exception("The method or operation is not implemented."); }
    }

    public byte CommandID
    {
      get
      {
        return commandID;
      }
      set
      {
        commandID = value;
      }
    }

    public byte ValidBitMapBits
    {
      get
      {
        return validBitMapBits;
      }
      set
      {
        validBitMapBits = value;
      }
    }
    public ArrayList BitMappedList
    {
      get { return bitMappedList; }
      set { bitMappedList = value; }
    }

    public byte Status
    {
      get
      {
        return status;
      }
      set
      {
        status = value;
      }
    }

    /// <summary>
    /// MessageList is created here and filled by reference; a command other than read or write
    /// returns 1 with an empty list.
    /// </summary>
    public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList MessageList)
    {
      int responseStatus = 1;
      MessageList = new ArrayList();
      switch (Command)
      {
        case ZenithCommand.ReadZenithCommand:
          responseStatus = this.CreateReadDataRequest(section, ZenithCommand.ReadZenithCommand, ref MessageList);
          break;
        case ZenithCommand.WriteZenithCommand:
          responseStatus = this.CreateWriteDataRequest(section, ref MessageList);
          break;
      }
      return responseStatus;
    }

    /// <summary>
    /// An unrecognised command byte returns 0 without reading further.
    /// </summary>
    public int ProcessResponse(byte[] response, ref ISection section)
    {
      CommandID = response[0];
      int resp = 0;
      switch (CommandID)
      {
        case READ_SETPOINT_COMMAND:
          resp = ParseReadResponse(response, ref section);
          break;
        case WRITE_SETPOINT_COMMAND:
          resp = ParseWriteResponse(response, ref section);
          break;
      }
      return resp;
    }

    public void SetElement()
    {
    }

    public void GetElement()
    {

    }
    #endregion

    /// <summary>
    /// Every element must be a SectionElement, since each one is cast to read its parameter ID.
    /// Unlike the write path, elements with an empty ID are not filtered out here.
    /// </summary>
    private int CreateReadDataRequest(ISection section, ZenithCommand Command, ref ArrayList MessageList)
    {
      CommandID = READ_SETPOINT_COMMAND;

      Utilities.CreateBitMappedList();
      foreach (ISectionElement element in section.GetSectionElements())
      {
        UniqueParameterID uniqueParameterID = Utilities.GetParameterType(((Renritia.Common.SectionElement)(element)).UniqueParameterID);
        Utilities.SetBitMappedList(uniqueParameterID.EnumerationId);
      }
      BitMappedList = Utilities.GetBitMappedList();
      ValidBitMapBits = Utilities.GetValidBitMapBits();

      MessageList.Add(CommandID);
      MessageList.Add(ValidBitMapBits);
      // Sent from the last list byte to the first, so the byte holding the highest IDs goes out
      // first.
      for (int Index = BitMappedList.Count - 1; Index >= 0; Index--)
      {
        MessageList.Add((byte)BitMappedList[Index]);
      }
      return ErrorCodes.ErrorCode.APPL_NO_ERROR;
    }

    private int ParseReadResponse(byte[] response, ref ISection section)
    {
      // Reply layout: response[1] is the status, response[2] the bit count, and the bitmaps start
      // at response[3]. The cursor reaches 2 after the bit count, and the extra increment below
      // moves it to 3, the first bitmap byte.
      CurrentIndex = 0;

      Status = response[1];
      CurrentIndex++;

      if (Status != ErrorCodes.ErrorCode.APPL_NO_ERROR)
      {
        return Status;
      }

      ValidBitMapBits = response[2];
      CurrentIndex++;
      byte ValidBytes = Utilities.GetTotalBitMapBytes(ValidBitMapBits);

      CurrentIndex++;

      byte[] ImplementedBitMappedParameters = new byte[ValidBytes];

      // With ValidBytes of 2, response[3] lands in slot 1 and response[4] in slot 0, so bit 0 of
      // response[4] becomes BitArray bit 0. Bytes 0x00 0x05 therefore mark parameters 0 and 2.
      for (int Index = 0; Index < ValidBytes; Index++)
      {
        ImplementedBitMappedParameters[ValidBytes - Index - 1] = Convert.ToByte(response[CurrentIndex + Index]);
      }
      CurrentIndex += ValidBytes;

      byte[] ValidBitMappedParameters = new byte[ValidBytes];

      for (int Index = 0; Index < ValidBytes; Index++)
      {
        ValidBitMappedParameters[ValidBytes - Index - 1] = Convert.ToByte(response[CurrentIndex + Index]);
      }
      CurrentIndex += ValidBytes;

      // The cursor now points at the first value; with ValidBytes of 2 that is response[7].
      PopulateISectionDictionary(section);

      BitArray bitArrayImplementedParameters = new BitArray(ImplementedBitMappedParameters);
      BitArray bitArrayValidParameters = new BitArray(ValidBitMappedParameters);

      // Values appear in the reply only for parameters whose implemented and valid bits are both
      // set, in ascending ID order. A parameter that is implemented but not valid consumes no
      // bytes, gets the text "Invalid Element Read" and sets Status to 112, while parsing
      // continues with the next bit.
      for (int Index = 0; Index < bitArrayImplementedParameters.Count; Index++)
      {
        if (bitArrayImplementedParameters.Get(Index))
        {
          if (bitArrayValidParameters.Get(Index))
          {
            SetSectionElement(Index, response);
          }
          else
          {
            SetSectionElement(Index, "Invalid Element Read");
            Status = 112;
          }
        }
      }
      ArrayList sectionList = new ArrayList();
      IDictionaryEnumerator idictionaryEnumerator = (IDictionaryEnumerator)SectElementsdic.GetEnumerator();
      while (idictionaryEnumerator.MoveNext())
        sectionList.Add(idictionaryEnumerator.Value);

      // The caller's section is replaced by a new one holding the dictionary's elements.
      section = new Renritia.Common.Section();
      section.SetSectionElements(sectionList);

      return Status;
    }
    private int ParseWriteResponse(byte[] response, ref ISection section)
    {
      CurrentIndex = 0;

      byte rcvStatus = response[1];
      CurrentIndex++;

      // Status 32 is parsed like success so that differing bits can be mapped to compartments; any
      // other status is returned unchanged.
      switch (rcvStatus)
      {
        case ErrorCodes.ErrorCode.APPL_NO_ERROR:
        case 32:
          byte RecvValidBitMapBits = response[2];
          CurrentIndex++;
          byte ValidBytes = Utilities.GetTotalBitMapBytes(RecvValidBitMapBits);

          CurrentIndex++;

          byte[] ImplementedBitMappedParameters = new byte[ValidBytes];

          for (int Index = 0; Index < ValidBytes; Index++)
          {
            // Stored in reverse, as in the read path, so that BitArray bit 0 is the lowest parameter ID.
            ImplementedBitMappedParameters[ValidBytes - Index - 1] = response[CurrentIndex + Index];
          }
          CurrentIndex += ValidBytes;
          byte[] ValidBitMappedParameters = new byte[ValidBytes];

          for (int Index = 0; Index < ValidBytes; Index++)
          {
            ValidBitMappedParameters[ValidBytes - Index - 1] = response[CurrentIndex + Index];
          }
          CurrentIndex += ValidBytes;

          // The comparison below only asks whether the two reply bitmaps agree bit by bit over the
          // first RecvValidBitMapBits bits, so which array feeds which BitArray does not change
          // the result.
          BitArray bitArrayImplementedParameters = new BitArray(ValidBitMappedParameters);
          BitArray bitArrayValidParameters = new BitArray(ImplementedBitMappedParameters);

          if (bitArrayImplementedParameters.Count == bitArrayValidParameters.Count)
          {
            // On a differing bit with status 32, bits 0, 1 and 2 add COMPARTMENT1, COMPARTMENT2
            // and COMPARTMENT3 to the shared list, and higher bits are skipped. That list is
            // created here when null and is not cleared, so earlier entries remain. With any other
            // status, the first difference returns 112. Example: status 32 with the bitmaps
            // differing only at bit 1 adds COMPARTMENT2, and the method returns APPL_NO_ERROR.
            for (int Index = 0; Index < RecvValidBitMapBits; Index++)
            {
              if (bitArrayImplementedParameters.Get(Index) != bitArrayValidParameters.Get(Index))
              {
                if (rcvStatus == 32)
                {
                  if (Renritia.Common.Utilities.SetpointLockedCompartmentsList == null)
                  {
                    Renritia.Common.Utilities.SetpointLockedCompartmentsList = new List<COMPARTMENT>();
                  }
                  if (Index == 0)
                  {
                    Renritia.Common.Utilities.SetpointLockedCompartmentsList.Add(COMPARTMENT.COMPARTMENT1);
                  }
                  else if (Index == 1)
                  {
                    Renritia.Common.Utilities.SetpointLockedCompartmentsList.Add(COMPARTMENT.COMPARTMENT2);
                  }
                  else if (Index == 2)
                  {
                    Renritia.Common.Utilities.SetpointLockedCompartmentsList.Add(COMPARTMENT.COMPARTMENT3);
                  }
                }
                else
                {
                  return 112;
                }               
              }
            }
          }
          else
          {
            return 112;
          }
          break;
        default:
          return rcvStatus;
      }
      return ErrorCodes.ErrorCode.APPL_NO_ERROR;
    }

    /// <summary>
    /// Elements with an empty UniqueParameterID are left out of both the bitmap and the data. The
    /// message is WRITE_SETPOINT_COMMAND, the bit count, the bitmap bytes last first, then each
    /// value's four bytes in ascending ID. Example: ID 0 = "1.5" and ID 2 = "-3" append eight value
    /// bytes, those of 1.5 first.
    /// </summary>
    private int CreateWriteDataRequest(ISection section, ref ArrayList message)
    {
      Status = ErrorCodes.ErrorCode.APPL_NO_ERROR;

      ISectionElement[] ParametersList = section.GetSectionElements();

      Utilities.CreateBitMappedList();
      SetPointDataDict.Clear();

      foreach (SectionElement sectionElement in ParametersList)
      {
        if (!String.IsNullOrEmpty(sectionElement.UniqueParameterID))
        {
          UniqueParameterID uniqueParameterID = Utilities.GetParameterType(sectionElement.UniqueParameterID);
          Utilities.SetBitMappedList(uniqueParameterID.EnumerationId);

          ArrayList SetPointDataList = GetElementData(sectionElement);
          // SetPointDataDict is cleared at the start of each write; a repeated ID within one
          // section still makes Dictionary.Add throw.
          SetPointDataDict.Add(uniqueParameterID.EnumerationId, SetPointDataList);
        }
      }

      BitMappedList = Utilities.GetBitMappedList();
      ValidBitMapBits = Utilities.GetValidBitMapBits();
      message.Add(WRITE_SETPOINT_COMMAND);
      message.Add(validBitMapBits);

      for (int Index = BitMappedList.Count - 1; Index >= 0; Index--)
      {
        // Converts the boxed list entry to a byte by way of its text.
        message.Add(Byte.Parse(BitMappedList[Index].ToString()));
      }

      PopulateCommandData();

      for (int Index = 0; Index < lstCommandData.Count; Index++)
      {
        message.Add((byte)lstCommandData[Index]);
      }
      return Status;
    }

    /// <summary>
    /// An exception from GetCommandValue is swallowed, leaving the element unchanged. A bit with no
    /// element in the section, however, throws KeyNotFoundException at the indexer, which sits
    /// outside the try.
    /// </summary>
    private void SetSectionElement(int enumerationID, byte[] ipData)
    {
      string value = null;
      try
      {
        value = GetCommandValue(enumerationID, ipData);
      }
      catch
      {
      }
      if (value != null && SectElementsdic[enumerationID] != null)
        ((SectionElement)SectElementsdic[enumerationID]).Value = value;
    }

    /// <summary>
    /// Marks an element whose value the device reported as invalid; the ID must be in the
    /// dictionary or the indexer throws.
    /// </summary>
    private void SetSectionElement(int enumerationID, string errorMessage)
    {
      if (SectElementsdic[enumerationID] != null)
        ((SectionElement)SectElementsdic[enumerationID]).Value = errorMessage;
    }


    /// <summary>
    /// Both float types copy BitLength / 8 bytes from the cursor and format them with six decimals
    /// in Utilities.culture, so the bytes of 1.5 become "1.500000" with that culture's decimal
    /// separator. Other types return null and do not move the cursor.
    /// </summary>
    private string GetCommandValue(int enumerationID, byte[] data)
    {
      string value = null;
      byte[] rawdata = null;
      if (SectElementsdic[enumerationID] != null)
      {
        ISectionElement element = SectElementsdic[enumerationID];
        int arraySize = element.BitLength / 8;

        switch (element.Type)
        {
          case "System.Float":
            rawdata = new byte[arraySize];
            Array.Copy(data, CurrentIndex, rawdata, 0, arraySize);
            CurrentIndex += rawdata.Length;
            value = (BitConverter.ToSingle(rawdata, 0)).ToString("0.000000", Renritia.Common.Utilities.culture);
            break;
          case "Float_Temp":
            rawdata = new byte[arraySize];
            Array.Copy(data, CurrentIndex, rawdata, 0, arraySize);
            CurrentIndex += rawdata.Length;
            value = (BitConverter.ToSingle(rawdata, 0)).ToString("0.000000", Renritia.Common.Utilities.culture);
            break;
        }
      }
      return value;
    }
    /// <summary>
    /// Elements whose ID resolves to null are skipped; a duplicate ID makes Add throw.
    /// </summary>
    private void PopulateISectionDictionary(ISection section)
    {
      SectElementsdic.Clear();
      foreach (SectionElement sectionElement in section.GetSectionElements())
      {
        UniqueParameterID uniqueParameterID = Utilities.GetParameterType(sectionElement.UniqueParameterID);
        if (uniqueParameterID != null)
        {
          SectElementsdic.Add(uniqueParameterID.EnumerationId, sectionElement);
        }
      }
    }

    /// <summary>
    /// BitMappedList is read in stored order, so BitArray bit i is parameter ID i and values are
    /// appended in ascending ID. A set bit with no entry in SetPointDataDict makes the indexer
    /// throw.
    /// </summary>
    private void PopulateCommandData()
    {
      lstCommandData.Clear();

      byte[] TempArray = new byte[BitMappedList.Count];
      for (int Index = 0; Index < BitMappedList.Count; Index++)
      {
        TempArray[Index] = (byte)BitMappedList[Index];
      }

      BitArray bitArray = new BitArray(TempArray);
      for (int EnumIndex = 0; EnumIndex < bitArray.Count; EnumIndex++)
      {
        if (bitArray.Get(EnumIndex))
        {
          if (SetPointDataDict[EnumIndex] != null)
          {
            ArrayList lstData = SetPointDataDict[EnumIndex];
            for (int Index = 0; Index < lstData.Count; Index++)
            {
              lstCommandData.Add((byte)lstData[Index]);
            }
          }
        }
      }
    }

    private ArrayList GetElementData(ISectionElement element)
    {
      ArrayList arList = new ArrayList();
      byte[] Data = this.GetElementValue(element);
      foreach (byte b in Data)
      {
        arList.Add(b);
      }
      return arList;
    }

    /// <summary>
    /// Method to convert value to byte array
    /// </summary>
    /// <param name="element">SectionElement</param>
    /// <returns>Byte Array</returns>
    private byte[] GetElementValue(ISectionElement element)
    {
      byte[] abValues = null;

      switch (element.Type)
      {
        case "System.Float":
          abValues = BitConverter.GetBytes(Single.Parse(element.Value, Renritia.Common.Utilities.culture));
          break;
        case "Float_Temp":
          abValues = BitConverter.GetBytes(Single.Parse(element.Value, Renritia.Common.Utilities.culture));
          break;
      }
      return abValues;
    }
  }
}
