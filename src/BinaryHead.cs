/*
 * Eight-byte packet head of four UInt16 fields laid out in order without padding, so it can be
 * marshalled directly to and from the wire bytes.
 */
using System;

	/// <summary>
	/// 头结构
	/// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct BinaryHead
    {
        /// <summary>
        /// 后面数据长度
        /// </summary>
        public UInt16 DataLength;

        /// <summary>
        /// 该结构长度
        /// </summary>
        public UInt16 HeadLength;

        /// <summary>
        /// 命令类型
        /// </summary>
        public UInt16 CommandType;

        /// <summary>
        /// 消息ID（预留）
        /// </summary>
        public UInt16 ID;

        public BinaryHead(UInt16 commandType)
        {
            this.CommandType = commandType;
            this.HeadLength = 8;
            // With no data yet, DataLength starts equal to the 8-byte head size.
            this.DataLength = 8;
            this.ID = 0;
        }

        public BinaryHead(UInt16 len, UInt16 commandType)
        {
            this.HeadLength = 8;
            // len is stored as given; BinPackage's Head and Data setters recompute it once data is
            // present.
            this.DataLength = len;
            this.CommandType = commandType;
            this.ID = 0;
        }

        public UInt16 PackLength()
        {
            return this.DataLength;
        }

        public UInt16 GetCommand()
        {
            return this.CommandType;
        }
    }
