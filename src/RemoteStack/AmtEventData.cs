/*
 * Turns numeric event-filter codes into display text by indexing static string tables, using each
 * code directly as an array index, so the order of the entries is the mapping. The type, sensor
 * type, entity and trap source lookups return a fixed "Unknown…" text for a code past the end of
 * their table. The last three of these return "Match All" for 255 before indexing. GetEventOffsets
 * picks an offset table by event type code, and GetEventOffsetStr indexes it, returning null
 * instead of text when either step fails. GetEventSeverityString instead reads a bit mask and
 * joins the name of each set bit.
 */
using System;
using System.Collections.Generic;

namespace RALSATOR.RemoteStack
{
    public class AmtEventData
    {
        /// <summary>
        /// Provides a list of event sensor type strings selected from the Platform Presence Detect spec
        /// </summary>
        public static string[] EventTypes = new string[] 
        {
            "Unspecified",
            "Threshold",
            "Discrete usage",
            "Discrete state",
            "Discrete predictive failure",
            "Discrete limit exceeded",
            "Discrete performance met",
            "Discrete severity",
            "Discrete device presense",
            "Discrete device enable",
            "Discrete availability",
            "Discrete redundancy",
            "Discrete acpi power",
            "Sensor specific"
        };

        /// <summary>
        /// Each value equals the index of its text in EventTypes, so
        /// (int)EventTypesEnum.Sensor_specific, which is 13, reads "Sensor specific"; adding or
        /// reordering a member needs the same change in the array.
        /// </summary>
        public enum EventTypesEnum
        {
            Unspecified = 0,
            Threshold = 1,
            Discrete_usage = 2,
            Discrete_state = 3,
            Discrete_predictive_failure = 4,
            Discrete_limit_exceeded = 5,
            Discrete_performance_met = 6,
            Discrete_severity = 7,
            Discrete_device_presense = 8,
            Discrete_device_enable = 9,
            Discrete_availability = 10,
            Discrete_redundancy = 11,
            Discrete_acpi_power = 12,
            Sensor_specific = 13
        }

        /// <summary>
        /// Get the text of the event type from the Platform Presence detect spec
        /// </summary>
        /// <param name="eventType"></param>
        /// <returns></returns>
        public static string GetEventTypeStr(UInt16 eventType)
        {
            // The parameter is unsigned, so only a code past the last entry fails; it throws
            // IndexOutOfRangeException, which becomes fixed text. Unlike the other lookups there
            // is no 255 check here, so 255 also gives "Unknown Event Type".
            try
            {
                return EventTypes[eventType];
            }
            catch (IndexOutOfRangeException)
            { return "Unknown Event Type"; }
        }

        /// <summary>
        /// List of event sensor types from the Platform Presence Detect spec
        /// </summary>
        public static string[] EventSensorTypes = new string[] 
        {
            "Unspecified",
            "Temperature",
            "Voltage",
            "Current",
            "Fan",
            "Physical security",
            "Platform security",
            "Processor",
            "Power supply",
            "Power unit",
            "Cooling device",
            "Other units based sensor",
            "Memory",
            "Drive slot",
            "Power memory resize",
            "System firmware progress",
            "Event logging disabled",
            "Watchdog 1",
            "System event",
            "Critical interrupt",
            "Button",
            "Module board",
            "Microcontroller coprocessor",
            "Add in card",
            "Chassis",
            "Chip set",
            "Other FRU",
            "Cable interconnect",
            "Terminator",
            "System boot initiated",
            "Boot error",
            "OS boot",
            "OS critical stop",
            "Slot connector",
            "System acpi power state",
            "Watchdog 2",
            "Platform alert",
            "Entity presense",
            "Monitor ASIC IC",
            "LAN",
            "Management subsystem health",
            "Battery"
        };

        /// <summary>
        /// Gets the event sensor type string.
        /// </summary>
        /// <param name="eventSensorType">Type of the event sensor.</param>
        /// <returns></returns>
        public static string GetEventSensorTypeStr(UInt16 eventSensorType)
        {
            // 255 is the wildcard code and is tested before indexing; without this check it would
            // fall past the end of the table and read as unknown.
            if (eventSensorType == 255)
            {
                return "Match All";
            }		
 
            try
            {
                // For example 4 gives "Fan" and 1 gives "Temperature"; any code past the last
                // entry up to 254, and any above 255, gives "Unknown Event Sensor Type".
                return EventSensorTypes[eventSensorType];
            }
            catch (IndexOutOfRangeException)
            { return "Unknown Event Sensor Type"; }
        }

        /// <summary>
        /// Indexed by entity code in GetEntityTypeStr; index 0 is "Unspecified" and 3 is
        /// "Processor", so inserting an entry shifts the meaning of every code after it.
        /// </summary>
        public static string[] EntityTypes = new string[] 
        {
            "Unspecified",
            "Other",
            "Unkown",
            "Processor",
            "Disk",
            "Peripheral",
            "System management module",
            "System board",
            "Memory module",
            "Processor module",
            "Power supply",
            "Add in card",
            "Front panel board",
            "Back panel board",
            "Power system board",
            "Drive backplane",
            "System internal expansion board",
            "Other system board",
            "Processor board",
            "Power unit",
            "Power module",
            "Power management board",
            "Chassis back panel board",
            "System chassis",
            "Sub chassis",
            "Other chassis board",
            "Disk drive bay",
            "Peripheral bay",
            "Device bay",
            "Fan cooling",
            "Cooling unit",
            "Cable interconnect",
            "Memory device",
            "System management software",
            "BIOS",
            "Operating system",
            "System bus",
            "Group",
            "Remote mgmt comm device",
            "External environment",
            "Battery",
            "Processing blade",
            "Connectivity switch",
            "Processor/memory module",
            "I/O module",
            "Processor I/O module",
            "Management controller firmware",
            "IPMI channel",
            "PCI bus",
            "PCI express bus",
            "SCSI bus",
            "SATA/SAS bus",
            "Processor front side bus"
        };

        /// <summary>
        /// Gets the type of the entity.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        /// <returns></returns>
        public static string GetEntityTypeStr(UInt16 entityType)
        {
            if (entityType == 255)
            {
                return "Match All";
            }
            
            try
            {
                return EntityTypes[entityType];
            }
            catch (IndexOutOfRangeException)
            { return "Unknown Entity Type Type"; }
        }

        /// <summary>
        /// Unlike the other tables, index 0 names a real source rather than "Unspecified", so
        /// GetEventTrapSourceStr(0) returns "Platform firmware (e.g. BIOS)" and code 11 is "System
        /// management card".
        /// </summary>
        public static string[] EventTrapSourceTypes = new string[] 
        {
            "Platform firmware (e.g. BIOS)",
            "SMI handler",
            "ISV system management software",
            "Alert ASIC",
            "IPMI",
            "BIOS vendor",
            "System board set vendor",
            "System integrator",
            "Third party add-in",
            "OSV",
            "NIC",
            "System management card"
        };

        public static string GetEventTrapSourceStr(UInt16 eventTrapSource)
        {
            // 255 is checked first because it lies past the end of this table and would otherwise
            // read as unknown.
            if (eventTrapSource == 255)
            {
                return "Match All";
            }
            try
            {
                return EventTrapSourceTypes[eventTrapSource];
            }
            catch (IndexOutOfRangeException)
            { return "Unknown Event Trap Source"; }
        }

        /// <summary>
        /// Each of the low six bits names one severity, and several may be set at once; bits 0x40
        /// and 0x80 are ignored.
        /// </summary>
        public static string GetEventSeverityString(byte ev)
        {
            // Every name is appended with a leading ", " so that the first separator can be cut
            // off once at the end.
            string evs = "";

            if ((ev & 0x01) != 0)
                evs = evs + ", Monitor";
            if ((ev & 0x02) != 0)
                evs = evs + ", Information";
            if ((ev & 0x04) != 0)
                evs = evs + ", OK";
            if ((ev & 0x08) != 0)
                evs = evs + ", Warning";
            if ((ev & 0x10) != 0)
                evs = evs + ", Critical";
            if ((ev & 0x20) != 0)
                evs = evs + ", Non-recoverable";

            // Example: 0x0A sets 0x02 and 0x08, building ", Information, Warning", from which the
            // first two characters are dropped to give "Information, Warning". A mask with none of
            // the six bits leaves the string empty and returns "Unspecified".
            if (evs.Length > 2)
                evs = evs.Substring(2);
            else evs = "Unspecified";
            return evs;
        }

        /// <summary>
        /// The codes follow the EventTypes numbering (1 Threshold through 13 Sensor specific), and
        /// the position of each string in the returned array is the event offset it names. A new
        /// array is built on each call.
        /// </summary>
        public static string[] GetEventOffsets(byte eventType)
        {
            if (eventType == 1)
            {
                // Offsets 0 to 11 alternate going low and going high for each lower and then upper
                // threshold level, so offset 2 is "Lower Critical - going low".
                return new string[]{
                    "Lower Non-critical - going low",
                    "Lower Non-critical - going high",
                    "Lower Critical - going low",
                    "Lower Critical - going high",
                    "Lower Non-recoverable - going low",
                    "Lower Non-recoverable - going high",
                    "Upper Non-critical - going low",
                    "Upper Non-critical - going high",
                    "Upper Critical - going low",
                    "Upper Critical - going high",
                    "Upper Non-recoverable - going low",
                    "Upper Non-recoverable - going high"};
            }
            else if (eventType == 2)
            {
                return new string[]{
                    "Transition to Idle",
                    "Transition to Active",
                    "Transition to Busy"
                };
            }
            else if (eventType == 3)
            {
                return new string[]{
                    "State Deasserted",
                    "State Asserted"
                };
            }
            else if (eventType == 4)
            {
                return new string[]{
                    "Predictive Failure Deasserted",
                    "Predictive Failure Asserted"
                };
            }
            else if (eventType == 5)
            {
                return new string[]{
                    "Limit Not Exceeded",
                    "Limit Exceeded"
                };
            }
            else if (eventType == 6)
            {
                return new string[]{
                    "Performance Met",
                    "Performance Lags"
                };
            }
            else if (eventType == 7)
            {
                // Offsets 7 and 8 are not transitions; they read "Monitor" and "Informational".
                return new string[]{
                    "Transition to OK",
                    "Transition to Non-Critical from OK",
                    "Transition to Critical from Less Severe",
                    "Transition to Non-recoverable from Less Severe",
                    "Transition to Non-Critical from More Severe",
                    "Transition to Critical from Non-recoverable",
                    "Transition to Non-recoverable",
                    "Monitor",
                    "Informational"
                };
            }
            else if (eventType == 8)
            {
                return new string[]{
                    "Device Removed / Device Absent",
                    "Device Inserted / Device Present"
                };
            }
            else if (eventType == 9)
            {
                return new string[]{
                    "Device Disabled",
                    "Device Enabled"
                };
            }
            else if (eventType == 10)
            {
                return new string[]{
                    "Transition to Running",
                    "Transition to In Test",
                    "Transition to Power Off",
                    "Transition to On Line",
                    "Transition to Off Line",
                    "Transition to Off Duty",
                    "Transition to Degraded",
                    "Transition to Power Save",
                    "Install Error"
                };
            }
            else if (eventType == 11)
            {
                return new string[]{
                    "Redundancy Regained",
                    "Redundancy Lost",
                    "Redundancy Degraded"
                };
            }
            else if (eventType == 12)
            {
                // Offset n reads as power state Dn, from D0 to D3.
                return new string[]{
                    "D0",
                    "D1",
                    "D2",
                    "D3"
                };
            }
            else if (eventType == 13)
            {
                // Sensor-specific offsets have no shared names, so every value a byte can hold
                // gets a generic label; 256 entries mean any byte offset indexes within bounds,
                // e.g. 7 gives "Sensor Offset 7".
                string[] temp = new string[256];
                for (int i = 0; i <= 255; i++)
                {
                    temp[i] = "Sensor Offset " + i.ToString();
                }
                return temp;
            }
            // Reached for code 0 (Unspecified) and for any code above 13; callers must expect
            // null.
            return null;
        }

        public static string GetEventOffsetStr(byte eventType, byte offset)
        {
            // offsets is null when GetEventOffsets knows no table for the type.
            string[] offsets = GetEventOffsets(eventType);
            // Both failures end here: indexing a null table throws NullReferenceException and an
            // offset past the table's end throws IndexOutOfRangeException, and the catch turns
            // either into null. Example: (1, 2) gives "Lower Critical - going low", while (2, 5)
            // and (0, 0) both give null.
            try { return offsets[offset]; }
            catch (Exception) { return null; }
        }
    }
}
