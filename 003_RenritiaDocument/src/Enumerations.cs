/*
 * Holds the program's shared lists of named choices as enums nested in one class, so each one is
 * written as Enumerations.Name. No member has an explicit value, so each member's number is its
 * position counted from zero, and inserting or reordering members changes the numbers of the
 * members after it.
 */
namespace Renritia.Document
{
    public class Enumerations
    {
        public enum EventInfoWindow
        {
            EventInfo,
            CurrentConfig,
            FileSummary
        }

        public enum DataFilter
        {
            NoFilter,
            UnitChanged,
            LegendPropChanged,
            DateRange,
            SensorFilter,
            EventFilter,
            Both,
            RegulatedFilter,
            ApplyToFilterData,
            FactorySet,
        }

        public enum DateFilterType
        {
            AllDate,
            DateRange,
            PreTrip,
            // Filters the report screens set.
            ONESHOT,
            Event,
            FromSelDate,
            TRIP_RANGE,
            Minute,
        }

        public enum TimeScaleUserScale
        {
            Twelve_HrsPerWin,
            TwentyFour_HrsPerWin,
            Seven_DaysPerWin,
            Thirty_DaysPerWin,
            FortyFive_DaysPerWin
        }

        /// <summary>
        /// SetPointFilter compares a set point's Type attribute with the member's name through
        /// ToString, so renaming a member changes which set points match; AllSensors instead
        /// matches every type.
        /// </summary>
        public enum GraphType
        {
            Temperature,
            Voltage,
            Current,
            Percent,
            Pressure,
            RPM,
            AllSensors,
            Repalnish,
        }

        public enum TextViewType
        {
            Events,
            Sensors,
            SensorAndEvents
        }

        /// <summary>
        /// XDCXConverter chooses a converter only for Advanced, DataLink, Renritia and ZAX. It also
        /// stores the chosen member's name through ToString in a shared format string, so member
        /// names matter as well as their order.
        /// </summary>
        public enum DCXFormatType
        {
            Advanced,
            DataLink,
            Renritia,
            ZAX,
            Unknown,
            // Formats the report screens tell apart.
            ASR,
            PPR,
            MPZDX,
            DCXNewFormat,
            Sensaphone,
            DCXOldFormat,
            APXTR,
            CZDCX,
            MODULAR_FLASH,
            CNH,
            API,
            EnhancedData,
            pCOACH2,
            EcolMetricsDCX,
            CFR21_508,
            Summit,
            CFR21_110,
            XML,
            Standard,
            Sdhr,
            MRS,
            LINKCOMP,
        }

        public enum FieldName
        {
            //DCX Names

            ControllerInfo1,
            ControllerInfo2,
            ControllerInfo3,

            Compartment1SetPtChanged,

            PretripTestInitiation,
            PreTripTestTermination,

            MainControllerAlarmActivity,
            APXControlSystemAlarmActivity,

            RegenerationEvent
        }

        public enum CommandWindow
        {
            SetDateTime,
            EnterTripStart,
            DatalogOperationsAlgorithm,
            Commands,
        }
    }
}
