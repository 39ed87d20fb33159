using System.Collections.Generic;

namespace Client
{
    /// <summary>
    /// One record of a device's Wi-Fi block: Length is the record's whole length (the value's length
    /// plus the two bytes of Length and Type), Type its type and Value its value.
    /// </summary>
    internal class InfoElement
    {
        internal short Length;
        internal byte Type;
        internal List<byte> Value = new List<byte>();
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
        internal int TotalLength
        {
            get
            {
                int length = 0;
                foreach (InfoElement element in this)
                {
                    length += element.Length;
                }
                return length;
            }
        }

        /// <summary>
        /// Reads the records that start at offset, up to the end of the block or of ldata.
        /// </summary>
        internal void Read(List<byte> ldata, int offset)
        {
            Clear();
            while (offset + 1 < ldata.Count && ldata[offset] >= 2 && offset + ldata[offset] <= ldata.Count)
            {
                InfoElement element = new InfoElement();
                element.Length = ldata[offset];
                element.Type = ldata[offset + 1];
                element.Value.AddRange(ldata.GetRange(offset + 2, element.Length - 2));
                Add(element);
                offset += element.Length;
            }
        }

        /// <summary>
        /// Writes the records into ldata from offset on.
        /// </summary>
        internal void Write(List<byte> ldata, int offset)
        {
            foreach (InfoElement element in this)
            {
                ldata[offset] = (byte)element.Length;
                ldata[offset + 1] = element.Type;
                for (int i = 0; i < element.Value.Count; i++)
                {
                    ldata[offset + 2 + i] = element.Value[i];
                }
                offset += element.Length;
            }
        }
    }
}
