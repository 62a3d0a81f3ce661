using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Serializer;
using Xunit;

namespace Chat.Tests
{
    public class ContractSerializerTests
    {
        [Fact]
        public void EveryContractRoundTripsThroughSerializeAndGetInstance()
        {
            // The scan takes every concrete contract that has a carried property and a
            // parameterless constructor. The two tuples are added as closed types, because open
            // generic definitions can't be made.
            List<Type> types = typeof(ContractBase).Assembly.GetTypes()
                .Where(t => typeof(ContractBase).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && Serialized(t).Any() && t.GetConstructor(Type.EmptyTypes) != null)
                .Concat(new[] { typeof(UTUContractTuple<string, int>), typeof(UTUContractTuple<string, string, List<string>>) })
                .ToList();
            // This stops the test from passing with nothing to check if the scan ever finds almost
            // no types.
            Assert.True(types.Count > 90);
            MethodInfo getInstance = typeof(ContractBase).GetMethod("GetInstance");
            foreach (Type type in types)
            {
                object contract = Sample(type, 0);
                // The type is only known at run time, so the generic GetInstance is closed over it
                // by reflection.
                object restored = getInstance.MakeGenericMethod(type).Invoke(null, new object[] { ((ContractBase)contract).Serialize() });
                AssertSame(contract, restored, type.Name);
            }
        }

        [Fact]
        public void LargePayloadIsCompressedAndAnEncryptedOneHidesItsText()
        {
            // 300000 zero bytes compress to under 10000. The first byte of the output is the
            // serializer's flag.
            var contract = new PublicGroupVersionContract { DeptData = new byte[300000], CreateTimeStr = "2024-01-02" };
            byte[] bytes = contract.Serialize();
            Assert.Equal((byte)ContractSerializeFlagEnum.Compress, bytes[0]);
            Assert.True(bytes.Length < 10000);
            Assert.Equal(contract.DeptData, ContractBase.GetInstance<PublicGroupVersionContract>(bytes).DeptData);

            var secret = new SecretContract { Text = "password 123" };
            bytes = secret.Serialize();
            Assert.Equal((byte)ContractSerializeFlagEnum.Encrypt, bytes[0]);
            // The plain text must not show anywhere in the encrypted bytes.
            Assert.DoesNotContain("password", Encoding.UTF8.GetString(bytes));
            Assert.Equal("password 123", ContractBase.GetInstanceFromString<SecretContract>(secret.SerializeToString()).Text);
        }

        /// <summary>
        /// This contract lives in the test assembly, so the scan above leaves it out. It exists
        /// only to switch IsSerializeEncrypt on.
        /// </summary>
        public class SecretContract : ContractBase
        {
            protected override bool IsSerializeEncrypt
            {
                get { return true; }
            }

            public string Text { get; set; }
        }

        private static IEnumerable<PropertyInfo> Serialized(Type type)
        {
            // Read-write, non-indexed properties not marked UTUSkipSerializer, including a mark
            // inherited from a base. Both the sampler and the comparison walk this set.
            return type.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                && !p.IsDefined(typeof(UTUSkipSerializerAttribute), true));
        }

        /// <summary>A value for every property the serializer can carry; null where it can't make one.</summary>
        private static object Sample(Type type, int depth)
        {
            if (type == typeof(string)) return "值" + depth;
            if (type == typeof(DateTime)) return new DateTime(2024, 5, 6, 7, 8, 9);
            if (type == typeof(bool)) return true;
            if (type == typeof(char)) return 'x';
            if (type.IsEnum)
            {
                Array values = Enum.GetValues(type);
                // GetValues is sorted, so the last entry is the largest member. That is usually
                // not the zero default. An enum with no members gets null and stays unset.
                return values.Length == 0 ? null : values.GetValue(values.Length - 1);
            }
            // 7 converts to every numeric primitive left at this point.
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(7, type);
            if (type == typeof(byte[])) return new byte[] { 1, 2, 3 };
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                object item = Sample(type.GetGenericArguments()[0], depth + 1);
                var list = (IList)Activator.CreateInstance(type);
                if (item != null) list.Add(item);
                // A list whose element type can't be sampled is left unset, not sent empty.
                return item == null ? null : list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                Type[] args = type.GetGenericArguments();
                object key = Sample(args[0], depth + 1), value = Sample(args[1], depth + 1);
                var dictionary = (IDictionary)Activator.CreateInstance(type);
                if (key != null && value != null) dictionary.Add(key, value);
                return key == null || value == null ? null : dictionary;
            }
            // The depth limit stops recursion through contracts that refer to their own type.
            // Types from other assemblies, structs and types without a parameterless constructor
            // stay unset.
            if (depth > 4 || type.Assembly != typeof(ContractBase).Assembly || type.IsValueType || type.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            object obj = Activator.CreateInstance(type);
            bool any = false;
            foreach (PropertyInfo property in Serialized(type))
            {
                object value = Sample(property.PropertyType, depth + 1);
                if (value != null) property.SetValue(obj, value, null);
                any |= value != null;
            }
            // An object with nothing to carry serializes to nothing, by design.
            return any || depth == 0 ? obj : null;
        }

        private static void AssertSame(object expected, object actual, string path)
        {
            // Unset properties are not compared, so whatever the serializer restores for them
            // passes.
            if (expected == null)
            {
                return;
            }
            Assert.True(actual != null, path + " was lost");
            if (expected is IDictionary)
            {
                var e = (IDictionary)expected;
                var a = (IDictionary)actual;
                Assert.True(e.Count == a.Count, path + " count");
                foreach (object key in e.Keys) AssertSame(e[key], a[key], path + "[" + key + "]");
            }
            else if (expected is IList)
            {
                var e = (IList)expected;
                var a = (IList)actual;
                Assert.True(e.Count == a.Count, path + " count");
                for (int i = 0; i < e.Count; i++) AssertSame(e[i], a[i], path + "[" + i + "]");
            }
            else if (expected.GetType().Assembly == typeof(ContractBase).Assembly && !expected.GetType().IsEnum)
            {
                foreach (PropertyInfo property in Serialized(expected.GetType()))
                {
                    AssertSame(property.GetValue(expected, null), property.GetValue(actual, null), path + "." + property.Name);
                }
            }
            else
            {
                // Values and strings compare by Equals. DateTime equality looks only at ticks, not
                // Kind.
                Assert.True(expected.Equals(actual), path + ": " + expected + " != " + actual);
            }
        }
    }
}
