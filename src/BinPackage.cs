/*
 * Holds one binary packet: a BinaryHead, a two-byte package type and a data array. Assigning Head
 * or Data recomputes the head's DataLength as the whole packet size, e.g. 10 data bytes give 10 +
 * 8 head bytes + 2 type bytes = 20.
 */
using System;
using System.Runtime.InteropServices;


	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct BinPackage
    {
        private BinaryHead m_head;
        public UInt16 PackageType
        {
            get { return m_packageType; }
            set { m_packageType = value; }
        }
        public BinaryHead Head
        {
            get { return m_head; }
            // While Data is still null the length update throws and the exception is swallowed, so
            // the assigned head keeps its own DataLength, as happens when a received head is set
            // before its data.
            set { m_head = value; try { m_head.DataLength = (UInt16)(m_data.Length + Marshal.SizeOf(m_head) + sizeof(UInt16)); } catch { } }
        }
        private byte[] m_data;
        public byte[] Data
        {
            get { return m_data; }
            set { m_data = value; try { m_head.DataLength = (UInt16)(m_data.Length + Marshal.SizeOf(m_head) + sizeof(UInt16)); } catch { } }
        }
        private UInt16 m_packageType;

        public UInt16 GetCommand()
        {
            return m_head.CommandType;
        }
    }
