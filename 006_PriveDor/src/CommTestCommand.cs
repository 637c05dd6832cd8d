/*
 * Meets the ICommand contract without doing any work: every property getter and setter,
 * CreateRequest and ProcessResponse throw a plain Exception, while SetElement and GetElement
 * return at once. Requests and responses can't be routed through this class, because any of those
 * calls or property accesses ends in that exception.
 */
using System;
using System.Collections;
using Renritia.Common;
using static Renritia.Common.Members;
namespace PriveDor
{
    internal sealed class CommTestCommand : ICommand
	{
        #region ICommand members
        public byte TypeOfSenOrActuator
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public byte CommandID
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public byte ValidBitMapBits
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public ArrayList BitMappedList
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public byte ValueType
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// The throw comes before response is assigned, so the caller gets no message and no status
        /// code, not even the -1 the alarm commands return for an unhandled command.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList response)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Throws even for an empty array, where the U16 alarm command returns 0 instead.
        /// </summary>
        public int ProcessResponse(byte[] response, ref ISection section)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion ICommand members

        /// <summary>
        /// SetElement and GetElement are the only members declared here that return without
        /// throwing.
        /// </summary>
        public void SetElement()
        {
      
        }

        public void GetElement()
        {
        }
	}
}
