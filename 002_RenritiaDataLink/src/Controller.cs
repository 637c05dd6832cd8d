/*
 * Holds one controller's name, file name, model number and Strategy, and sends section reads and
 * writes either to a new CANSectionMapper, when the shared connection type is WP600, or to the
 * held strategy otherwise. The GetInfo, GetMonitorSectionInfo and SetInfo methods wrap each call
 * in status changes through Common.Members.ChangeStatus and audit traces. Callers see
 * RECEIVING_DATA or SENDING_DATA before the call and DATA_RECEIVED or DATA_SENT after it. The
 * connection type is read from shared static state on every call, so the route can change between
 * calls without the Controller changing. The Is... methods read one section through the strategy
 * and reduce its elements to a single flag.
 */
using System;
using System.Diagnostics;


namespace Renritia.DataLink
{
    /// <summary>
    /// Summary: This class provides the logical controller to the user. It reads and writes the controller sections through the assigned strategy or the CAN section mapper.
    /// </summary>
    public sealed class Controller
    {
        /// <summary>
        /// Handles every non-WP600 read and write, and is used on any link by the ZenithCommand
        /// overloads and by the pre-trip, defrost and Is... methods.
        /// </summary>
        private Renritia.DataLink.Strategy strategy;
        
        /// <summary>
        /// GetTime, GetComment, GetTripStart and the pre-trip, defrost and Is... methods pass this
        /// as the section key, while the GetInfo and GetMonitorSectionInfo overloads pass fileName.
        /// </summary>
        private string name;
        private string actualModelNumber;
        /// <summary>
        /// The WP600 paths do not use this field; they read the file name of
        /// ControllerAdapter.ActiveController instead.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Stores the arguments as given, with no checks; a null strategy only fails later, when a
        /// method that uses it is called.
        /// </summary>
        public Controller(Strategy strategy, string controllerName, string controllerFileName, string controllerActualModelNum)
        {
            this.strategy = strategy;
            this.name = controllerName;
            this.fileName = controllerFileName;
            this.actualModelNumber = controllerActualModelNum;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public Strategy Strategy
        {
            get
            {
                return this.strategy;
            }
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }

        /// <summary>
        /// This is the only property with a setter, so the model number can be replaced after
        /// construction while name, file name and strategy stay fixed.
        /// </summary>
        public string ActualModelNumber
        {
            get 
            {
                return this.actualModelNumber;
            }

            set
            {
                this.actualModelNumber = value;
            }
        }

        /// <summary>
        ///  Gets any section by the specified name
        /// </summary>
        public Renritia.Common.ISection GetInfo(Common.Enumerations.SectionName sectionName, bool bForcedRead)
        {
            // There is no try/finally, so an exception from the mapper or the strategy leaves the
            // status at RECEIVING_DATA and DATA_RECEIVED is never set.
            Common.Members.ChangeStatus(Common.Enumerations.Status.RECEIVING_DATA);
            Renritia.Common.AuditHandler.Trace("Getting Section Information"); 
            Renritia.Common.ISection isecRetVal;
            // On WP600 the strategy and bForcedRead are bypassed entirely.
            if (Common.Members.ConnectionType == Common.Enumerations.ConnectionType.WP600)
            {
                // A new mapper is created on each call, keyed by the active controller's file name
                // rather than this instance's.
                isecRetVal = new Renritia.CANManager.CANSectionMapper().GetSectionInfo(sectionName, ControllerAdapter.ActiveController.fileName); 
            }
            else
            {
                isecRetVal = this.strategy.GetSectionInformation(sectionName, this.fileName, bForcedRead);
            }
            // A null result is traced with an empty suffix, because string concatenation treats
            // null as empty.
            Renritia.Common.AuditHandler.Trace("Section Information:" + isecRetVal); 
            Common.Members.ChangeStatus(Common.Enumerations.Status.DATA_RECEIVED);
            return isecRetVal;
        }

        public Renritia.Common.ISection GetMonitorSectionInfo(Common.Enumerations.SectionName sectionName, bool bForcedRead)
        {
            Common.Members.ChangeStatus(Common.Enumerations.Status.RECEIVING_DATA);
            Renritia.Common.AuditHandler.Trace("Getting Section Information");
            Renritia.Common.ISection isecRetVal;
            if (Common.Members.ConnectionType == Common.Enumerations.ConnectionType.WP600)
            {
                isecRetVal = new Renritia.CANManager.CANSectionMapper().GetMonitorSectionInfo(sectionName, ControllerAdapter.ActiveController.fileName);
            }
            else
            {
                // Monitor reads on other links use a newly created EnumnerationTableStrategy, not
                // the held strategy, so the result does not depend on which strategy this
                // controller holds.
                Renritia.DataLink.EnumnerationTableStrategy enumTablestrategy = new EnumnerationTableStrategy();
                isecRetVal = enumTablestrategy.GetMonitorSectionInfo(sectionName, this.fileName, bForcedRead);
            }
            Renritia.Common.AuditHandler.Trace("Section Information:" + isecRetVal);
            Common.Members.ChangeStatus(Common.Enumerations.Status.DATA_RECEIVED);
            return isecRetVal;
        }

        /// <summary>
        /// Unlike the two-argument overload, this one has no WP600 branch: the command always goes
        /// through the strategy.
        /// </summary>
        public Renritia.Common.ISection GetInfo(Common.Enumerations.SectionName sectionName, bool bForcedRead, Renritia.Common.Members.ZenithCommand zenCommand)
        {
            Common.Members.ChangeStatus(Common.Enumerations.Status.RECEIVING_DATA);
            Renritia.Common.AuditHandler.Trace("Getting Section Information"); 
            
            Renritia.Common.ISection isecRetVal = this.strategy.GetSectionInformation(sectionName, this.fileName, bForcedRead, zenCommand);

            Renritia.Common.AuditHandler.Trace("Section Information:" + isecRetVal); 
            Common.Members.ChangeStatus(Common.Enumerations.Status.DATA_RECEIVED);
            return isecRetVal;
        }

        /// <summary>
        ///  Gets any section as specified in the passed object. This requires the instantiation of the section
        /// </summary>
        public Renritia.Common.ISection GetInfo(Renritia.Common.ISection section, bool bForcedRead)
        {
            Common.Members.ChangeStatus(Common.Enumerations.Status.RECEIVING_DATA);
            Renritia.Common.AuditHandler.Trace("Getting Section Information");
            // The cast requires the argument to be a Common.Section, and any other ISection
            // implementation throws InvalidCastException. The parameter is then overwritten with
            // the strategy's result, and that result is returned.
            section = this.strategy.GetSectionInformation((Common.Section)section, this.fileName, bForcedRead);
            Renritia.Common.AuditHandler.Trace("Section Information:" + section); 
            Common.Members.ChangeStatus(Common.Enumerations.Status.DATA_RECEIVED);
            return section;
        }

        /// <summary>
        ///  Sets any section by passing complete column values
        /// </summary>
        public void SetInfo(Renritia.Common.ISection section)
        {
            Common.Members.ChangeStatus(Common.Enumerations.Status.SENDING_DATA);
            Renritia.Common.AuditHandler.Trace("Setting Section Information");
            // On WP600 the mapper receives null as its second argument.
            if (Common.Members.ConnectionType == Common.Enumerations.ConnectionType.WP600)
                new Renritia.CANManager.CANSectionMapper().SetSectionInfo(section, null);
            else
                this.strategy.SetSectionInformation(section);
            Renritia.Common.AuditHandler.Trace("Setting Section Information"); 
            Common.Members.ChangeStatus(Common.Enumerations.Status.DATA_SENT);
        }


        /// <summary>
        ///  Sets any section using the specified command
        /// </summary>
        public void SetInfo(Renritia.Common.ISection section, Renritia.Common.Members.ZenithCommand zenCommand)
        {
            Common.Members.ChangeStatus(Common.Enumerations.Status.SENDING_DATA);
            Renritia.Common.AuditHandler.Trace("Setting Section Information");

            // This write has no WP600 branch, so the command-based write always uses the strategy.
            this.strategy.SetSectionInformation(section, zenCommand);

            Renritia.Common.AuditHandler.Trace("Setting Section Information"); 
            Common.Members.ChangeStatus(Common.Enumerations.Status.DATA_SENT);
        }

        /// <summary>
        /// Getter for the Time Element
        /// </summary>
        public Renritia.Common.ISection GetTime()
        {
            // On WP600 this reads the mapper's DateTime section; on other links it reads
            // TIME_SECTION keyed by name with a forced read. Unlike GetInfo, it makes no status
            // change and no trace.
            if (Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.WP600)
                return new Renritia.CANManager.CANSectionMapper().GetSectionInfo(Renritia.Common.Enumerations.SectionName.DateTime, ControllerAdapter.ActiveController.fileName); 
            else
                return this.strategy.GetSectionInformation(Common.Enumerations.SectionName.TIME_SECTION, this.name, true);
        }

        /// <summary>
        /// Setter for the Time Element
        /// </summary>
        public void SetTime(Renritia.Common.ISection section)
        {
            // The routing matches SetInfo, but without status changes or traces; SetComment and
            // SetTripStart follow the same pattern.
            if (Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.WP600)
                new Renritia.CANManager.CANSectionMapper().SetSectionInfo(section, null);
                
            else
                this.strategy.SetSectionInformation(section);
        }


        /// <summary>
        /// Getter for the Comments Element
        /// </summary>
        public Renritia.Common.ISection GetComment()
        {
            // On a WP600 link the comment and the trip start are the CAN section mapper's
            // TripStartComment and TripStart; pre-trip and defrost access go through the strategy.
            if (Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.WP600)
                return new Renritia.CANManager.CANSectionMapper().GetSectionInfo(Renritia.Common.Enumerations.SectionName.TripStartComment, ControllerAdapter.ActiveController.fileName);
            return this.strategy.GetSectionInformation(Common.Enumerations.SectionName.COMMENT_SECTION, this.name, true);
        }
        /// <summary>
        /// Setter for the Comments Element
        /// </summary>
        public void SetComment(Renritia.Common.ISection section)
        {
            if (Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.WP600)
                new Renritia.CANManager.CANSectionMapper().SetSectionInfo(section, null);
            else
                this.strategy.SetSectionInformation(section);
        }



        /// <summary>
        /// Getter for the Trip Start Element
        /// </summary>
        public Renritia.Common.ISection GetTripStart()
        {
            if (Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.WP600)
                return new Renritia.CANManager.CANSectionMapper().GetSectionInfo(Renritia.Common.Enumerations.SectionName.TripStart, ControllerAdapter.ActiveController.fileName);
            return this.strategy.GetSectionInformation(Common.Enumerations.SectionName.TRIP_START_SECTION, this.name, true);
        }
        /// <summary>
        /// Setter for the Trip Start Element
        /// </summary>
        public void SetTripStart(Renritia.Common.ISection section)
        {
            if (Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.WP600)
                new Renritia.CANManager.CANSectionMapper().SetSectionInfo(section, null);
            else
                this.strategy.SetSectionInformation(section);
        }

        /// <summary>
        /// Always goes through the strategy, even on WP600.
        /// </summary>
        public Renritia.Common.ISection GetInitiatePreTrip()
        {
            return this.strategy.GetSectionInformation(Common.Enumerations.SectionName.INITIATE_PRE_TRIP_SECTION, this.name, true);
        }

        public bool IsPreTripInitiated()
        {
            bool bIsPretrip = false;
            // The key is fileName when name is "BLANKMODEL", and name otherwise.
            Renritia.Common.ISection isec = this.strategy.GetSectionInformation(Common.Enumerations.SectionName.PRE_TRIP_INITIATED_SECTION, (this.name == "BLANKMODEL")? this.fileName : this.name, true);
            if (isec != null)
            {
                // Every non-null element overwrites the flag, so the last non-null value decides:
                // values "1", null, "0" give false, while "0", "1", null give true. A null
                // section, or one with no non-null values, gives false.
                foreach (Renritia.Common.ISectionElement element in isec.GetSectionElements())
                {
                    if (element.Value != null)
                    {
                        if (element.Value == "1")
                            bIsPretrip = true; 
                        else
                            bIsPretrip = false;
                    }
                }
            }
            return bIsPretrip;
        }

        public bool IsTimerExpired()
        {
            bool bIsTimerExpired = false;
            // The loop below follows the same last-non-null-wins pattern; the flag is true only
            // when that last value is exactly "False", compared case-sensitively.
            Renritia.Common.ISection isec = this.strategy.GetSectionInformation(Common.Enumerations.SectionName.TIMER_EXPIRED, this.name, true);
            if (isec != null)
            {
                foreach (Renritia.Common.ISectionElement element in isec.GetSectionElements())
                {
                    if (element.Value != null)
                    {
                        if (element.Value == "False")
                            bIsTimerExpired = true;
                        else
                            bIsTimerExpired = false;
                    }
                }
            }
            return bIsTimerExpired;
        }

        public bool IsRangeProtectAvailable()
        {
            bool bIsRangeProtect = false;
            Renritia.Common.ISection isec = this.strategy.GetSectionInformation(Common.Enumerations.SectionName.FEATURE_AVAILABILITY, this.name, true);
            if (isec != null)
            {
                // Each non-empty element clears the flag first, so the last non-empty element
                // decides; a value of two characters or fewer leaves the flag false.
                foreach (Renritia.Common.ISectionElement element in isec.GetSectionElements())
                {
                    if (!string.IsNullOrEmpty (element.Value))
                    {
                        bIsRangeProtect = false;
                        if (element.Value.Length > 2)
                        {
                            // Only the prefix test is case-insensitive: "rp:on" becomes "RP:ON",
                            // starts with "RP:" and counts. "range protect" becomes "RANGE
                            // PROTECT", starts with "RAN" and fails the exact comparison, so it
                            // does not count.
                            if (element.Value.Trim().ToUpper().Substring(0, 3).Equals("RP:") || element.Value == "RANGE PROTECT")
                                bIsRangeProtect = true;
                            else
                                bIsRangeProtect = false;
                        }
                    }
                }
            }
            return bIsRangeProtect;
        }

        /// <summary>
        /// Always goes through the strategy, on any connection type, with no status change.
        /// </summary>
        public void SetInitiatePreTrip(Renritia.Common.ISection section)
        {
            this.strategy.SetSectionInformation(section);
        }

        public Renritia.Common.ISection GetInitiateManualDefrost()
        {
            return this.strategy.GetSectionInformation(Common.Enumerations.SectionName.INITIATE_MANUAL_DEFROST_SECTION, this.name, true);
        }

        public void SetInitiateManualDefrost(Renritia.Common.ISection section)
        {
            this.strategy.SetSectionInformation(section);
        }
    }
}
