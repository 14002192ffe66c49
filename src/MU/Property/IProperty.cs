/*
 * Base type giving each property object a long V_ID identifier.
 */
using System;

namespace MU.Property
{
    [Serializable]
    public class IProperty
    {
        public long V_ID;
    }
}
