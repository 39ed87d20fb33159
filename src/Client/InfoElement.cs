using System.Collections.Generic;

namespace Client
{
    /// <summary>
    /// One record of a device's Wi-Fi block: ba is the record's whole length (the value's length
    /// plus the two bytes of ba and bb), bb its type and bc its value.
    /// </summary>
    internal class InfoElement
    {
        internal short ba;
        internal byte bb;
        internal List<byte> bc = new List<byte>();
    }

    /// <summary>
    /// The records of a Wi-Fi block in their order. Each is stored as one length byte, one type
    /// byte and the value; a length below 2 ends the block.
    /// </summary>
    internal class InfoElementList : List<InfoElement>
    {
        /// <summary>
        /// The length of all records together.
        /// </summary>
        internal int bd
        {
            get
            {
                int length = 0;
                foreach (InfoElement element in this)
                {
                    length += element.ba;
                }
                return length;
            }
        }

        /// <summary>
        /// Reads the records that start at offset, up to the end of the block or of ldata.
        /// </summary>
        internal void be(List<byte> ldata, int offset)
        {
            Clear();
            while (offset + 1 < ldata.Count && ldata[offset] >= 2 && offset + ldata[offset] <= ldata.Count)
            {
                InfoElement element = new InfoElement();
                element.ba = ldata[offset];
                element.bb = ldata[offset + 1];
                element.bc.AddRange(ldata.GetRange(offset + 2, element.ba - 2));
                Add(element);
                offset += element.ba;
            }
        }

        /// <summary>
        /// Writes the records into ldata from offset on.
        /// </summary>
        internal void bf(List<byte> ldata, int offset)
        {
            foreach (InfoElement element in this)
            {
                ldata[offset] = (byte)element.ba;
                ldata[offset + 1] = element.bb;
                for (int i = 0; i < element.bc.Count; i++)
                {
                    ldata[offset + 2 + i] = element.bc[i];
                }
                offset += element.ba;
            }
        }
    }
}
