/*
 * Supplies an ICommand in which every property accessor, CreateRequest and ProcessResponse throw a
 * plain Exception with a fixed message. A caller that reaches this command through the interface
 * therefore fails on its first property read or write, or on building a request or handling a
 * reply. Only SetElement and GetElement return normally, and neither touches any state.
 */
using System;
using System.Collections;
using Renritia.Common;
using static Renritia.Common.Members;

namespace PriveDor
{
    class SoftwareDownloadCommand : ICommand
    {
        #region ICommand Members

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
        /// The throw comes before any assignment, so the caller gets an exception rather than a
        /// status code, and the out response is never set.
        /// </summary>
        public int CreateRequest(ISection section, ZenithCommand Command, out ArrayList response)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int ProcessResponse(byte[] response, ref ISection section)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// SetElement and GetElement have empty bodies, so calling them has no effect.
        /// </summary>
        public void SetElement()
        {
        }

        public void GetElement()
        {
        }
        #endregion
    }
}
