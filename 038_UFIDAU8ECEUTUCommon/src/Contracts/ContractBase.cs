/*
 * Turns contracts into a flagged byte form and back. Serialize gets raw bytes from the serializer
 * helper, may encrypt and then compress them, and prefixes one flag byte recording the steps
 * applied. GetInstance reads that byte and undoes the steps in reverse order. Subclasses choose
 * encryption, compression and result caching by overriding the three virtual properties, and the
 * string methods wrap the same bytes in Base64.
 */
using System;
using UFIDA.U8.ECE.UTU.Common.Serializer;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    [Serializable]
    public class ContractBase
    {
        private const string KEY = "CONTRACT_ENCRYPTION_KEY_PLACEHOLDER";
        /// <summary>
        /// Payloads over 102400 bytes after encryption are tried with compression even when the
        /// subclass does not ask for it.
        /// </summary>
        private const int DefaultSize = 102400;

        protected virtual bool IsSerializeEncrypt { get { return false; } }
        protected virtual bool IsSerializeCompress { get { return false; } }
        protected virtual bool IsCacheSerializeResult { get { return false; } }

        /// <summary>
        /// Caching fields used only when IsCacheSerializeResult is true. ClearSerializeResultCache
        /// must be called after changing a caching contract, or Serialize keeps returning the old
        /// bytes.
        /// </summary>
        private byte[] SerializeResult { get; set; }
        private bool IsCache { get; set; }

        public void ClearSerializeResultCache()
        {
            SerializeResult = null;
            IsCache = false;
        }

        /// <summary>
        /// Empty serializer output returns null, and that null is cached when caching is on.
        /// </summary>
        public byte[] Serialize()
        {
            if (IsCacheSerializeResult && IsCache)
            {
                return SerializeResult;
            }

            byte[] info = GetSerializeBytes();
            if (info == null || info.Length == 0)
            {
                if (IsCacheSerializeResult)
                {
                    IsCache = true;
                    SerializeResult = null;
                }

                return null;
            }

            ContractSerializeFlagEnum flag = ContractSerializeFlagEnum.None;
            if (IsSerializeEncrypt)
            {
                info = Utlis.Encrypt(info, KEY);
                flag = flag | ContractSerializeFlagEnum.Encrypt;
            }

            // Compressed bytes are kept only when they are no longer than the input. Example:
            // 200000 bytes compressing to 50000 are returned as 50001 bytes flagged Compress; data
            // that grows when compressed falls through uncompressed.
            if (IsSerializeCompress || info.Length > DefaultSize)
            {
                byte[] compress = Utlis.Compress(info);
                if (info.Length >= compress.Length)
                {
                    info = CopyByteInfo(compress, flag | ContractSerializeFlagEnum.Compress);
                    if (IsCacheSerializeResult)
                    {
                        IsCache = true;
                        SerializeResult = info;
                    }

                    return info;
                }
            }

            info = CopyByteInfo(info, flag);
            if (IsCacheSerializeResult)
            {
                IsCache = true;
                SerializeResult = info;
            }

            return info;
        }

        /// <summary>
        /// Builds a new array one byte longer: the flag goes in byte 0, followed by the payload.
        /// </summary>
        private static byte[] CopyByteInfo(byte[] info, ContractSerializeFlagEnum flag)
        {
            if (info == null || info.Length == 0)
            {
                return null;
            }

            byte[] rv = new byte[info.Length + 1];
            rv[0] = (byte)flag;

            for (int i = 0; i < info.Length; i++)
            {
                rv[i + 1] = info[i];
            }

            return rv;
        }

        protected virtual byte[] GetSerializeBytes()
        {
            return UTUSerializerHelper.Instance.Serialize(this);
        }

        public T Deserialize<T>(byte[] info) where T : ContractBase, new()
        {
            return ContractBase.GetInstance<T>(info);
        }

        /// <summary>
        /// Serialize can return null, and Convert.ToBase64String throws ArgumentNullException for
        /// it.
        /// </summary>
        public string SerializeToString()
        {
            return Convert.ToBase64String(this.Serialize());
        }

        public T DeserializeFromString<T>(string info) where T : ContractBase, new()
        {
            return ContractBase.GetInstanceFromString<T>(info);
        }

        /// <summary>
        /// Serialize encrypts before it compresses, so decompression must run first here. A
        /// one-byte input leaves an empty payload for the deserializer.
        /// </summary>
        public static T GetInstance<T>(byte[] info) where T : ContractBase, new()
        {
            if (info == null || info.Length < 1)
            {
                return null;
            }

            ContractSerializeFlagEnum flag = (ContractSerializeFlagEnum)info[0];

            int length = info.Length;
            byte[] newBytes = new byte[length - 1];

            for (int i = 1; i < length; i++)
            {
                newBytes[i - 1] = info[i];
            }

            if ((flag & ContractSerializeFlagEnum.Compress) == ContractSerializeFlagEnum.Compress)
            {
                newBytes = Utlis.Decompress(newBytes);
            }
            if ((flag & ContractSerializeFlagEnum.Encrypt) == ContractSerializeFlagEnum.Encrypt)
            {
                newBytes = Utlis.Decrypt(newBytes, KEY);
            }

            return UTUSerializerHelper.Instance.Deserialize<T>(newBytes);
        }

        /// <summary>
        /// Non-Base64 text makes Convert.FromBase64String throw FormatException.
        /// </summary>
        public static T GetInstanceFromString<T>(string info) where T : ContractBase, new()
        {
            return ContractBase.GetInstance<T>(Convert.FromBase64String(info));
        }
    }
}
