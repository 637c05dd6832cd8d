/*
 * Turns a section and a command into request bytes by handing both to a new MessageRequest for
 * each call, letting any exception reach the caller unchanged.
 */
using System;
using System.Collections;
using Renritia.Common;
using static Renritia.Common.Members;

namespace PriveDor
{
    public class SectionMsgMapper
    {
        private Hashtable CommandSetMapper = new Hashtable();

        private enum CommandSet
        {
            CommunicationTest = 0x0
        };

        public SectionMsgMapper()
        {
        }

        #region Properties

        public byte[] Data { get; set; }
        public ISection Section { get; set; }

        #endregion

        /// <summary>
        /// The returned array is whatever CreateRequestMsg builds; nothing is stored in Data or
        /// Section here.
        /// </summary>
        public byte[] ConvertSectiontoMsg(ISection Section, ZenithCommand Command)
        {
            try
            {
                MessageRequest messageRequest = new MessageRequest();
                byte[] data = messageRequest.CreateRequestMsg(Section, Command);
                return data;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private byte[] GetUSBData(ISection section)
        {
            return null;
        }

        /// <summary>
        /// Gives the first element the section returns, or null when the section is null or has no
        /// elements; each element is cast to SectionElement, so an element of another
        /// ISectionElement type throws an InvalidCastException.
        /// </summary>
        private ISectionElement GetSectionElement(ISection section, string eleName)
        {
            try
            {
                if (section != null)
                {
                    ISectionElement[] elements = section.GetSectionElements();
                    foreach (SectionElement ele in elements)
                    {
                        return ele;
                    }
                }
                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
