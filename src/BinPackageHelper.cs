using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Linq;


	public class BinPackageHelper {

		/// <summary>
		/// Marshals a struct into a byte array of exactly Marshal.SizeOf bytes; with Pack = 1 a
		/// BinaryHead gives 8 bytes.
		/// </summary>
		public static byte[] StructToBytes<T>(T structObj) where T : struct 
		{
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);

            //创建byte数组
            byte[] bytes = new byte[size];

            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);

            //将结构体放到分配好的内存空间中
            Marshal.StructureToPtr(structObj, structPtr, false);

            //从内存空间拷到byte数组
            Marshal.Copy(structPtr, bytes, 0, size);

            //释放内存空间
            Marshal.FreeHGlobal(structPtr);

            //返回bytes
            return bytes;
        }

        /// <summary>  
        /// byte[]转struct(数组的大小必须和结构体的大小一样)  
        /// </summary>  
        public static T BytesToStuct<T>(byte[] bytes) where T : struct {
            // A buffer shorter than the struct yields default(T) rather than an exception; extra
            // trailing bytes are ignored.
            Type type = typeof(T);
            //得到结构体的大小
            int size = Marshal.SizeOf(type);
            //byte数组长度小于结构体的大小
            if (size > bytes.Length) {
                //返回空
                return default(T);
            }
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将byte数组拷到分配好的内存空间
            Marshal.Copy(bytes, 0, structPtr, size);
            //将内存空间转换为目标结构体
            T obj = (T)Marshal.PtrToStructure(structPtr, type);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回结构体
            return obj;
        }


        /// <summary>
        /// Every failure while unpacking is logged and turned into default(T), so callers cannot
        /// tell a bad packet from an all-default one.
        /// </summary>
        public static T ParseDataBufferToStruct<T>(byte[] databuff) where T : struct 
		{
			// 接收处理粘包问题
			T recvObj;
			recvObj=default(T);
			try{
			BinPackage package=ParseReceiveData(databuff);			
			recvObj=BytesToStuct<T>(package.Data);
			}catch
			{
				Common.CommonTrace.Log("收到的字节数组解包异常");
			}
			return recvObj;
		}

		/// <summary>
		/// The layout is head, then a two-byte type, then data. The amount of data taken is the
		/// head's DataLength, which BinPackage sets to the whole packet length, less the head and
		/// type; bytes past the packet are left out.
		/// </summary>
		public static BinPackage ParseReceiveData(byte[] databuff)
		{
			BinPackage package=new BinPackage();
			// Setting Head here also rewrites DataLength from m_data, which is still null, so the
			// try in that setter swallows the error and the value read from the buffer is kept.
			int headLnegth=Marshal.SizeOf(package.Head);
			package.Head=BytesToStuct<BinaryHead>(databuff.Take(headLnegth).ToArray());

			package.PackageType=BitConverter.ToUInt16(databuff,headLnegth);

			package.Data=databuff.Skip(headLnegth+2).ToArray().Take(package.Head.PackLength()-headLnegth-2).ToArray();

            return package;
		}

		/// <summary>
		/// Packs head, type and data in the order ParseReceiveData reads them back; BitConverter
		/// uses machine byte order.
		/// </summary>
		public static byte[] GetNetworkSendBuffer(BinPackage sendObj)
		{
            // 处理粘包问题
            byte[] headArray = StructToBytes<BinaryHead>(sendObj.Head);
            byte[] typeByteArray = BitConverter.GetBytes(sendObj.PackageType);
            byte[] packageArray = headArray.Concat(typeByteArray).Concat(sendObj.Data).ToArray();
            return packageArray;
		}
	}
