/*
 * Satisfies ICommand without doing any work. Every property accessor, CreateRequest and
 * ProcessResponse throw System.Exception with a not-implemented message. Any use of an instance
 * beyond construction and the two empty element methods therefore fails at run time.
 */
using System;
using System.Collections;
using Renritia.Common;

namespace PriveDor
{
    internal class EngineeringCommand:ICommand
    {
        #region ICommand Members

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

        /// <summary>
        /// Throws on both get and set, like every other property here.
        /// </summary>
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
        /// Throws before response is assigned, so a caller gets neither a message nor an error
        /// code.
        /// </summary>
        public int CreateRequest(ISection section, Members.ZenithCommand Command, out ArrayList response)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int ProcessResponse(byte[] response, ref ISection section)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #region ICommand Members


        /// <summary>
        /// Throws on both get and set, like the other properties.
        /// </summary>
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

        #endregion

        #region ICommand Members


        /// <summary>
        /// SetElement and GetElement are the only members that do not throw; both have empty
        /// bodies.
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
