// Stand-in for the old synchronous Apache Thrift C# runtime: a protocol with blocking calls. Each call hands on
// to an ApacheThrift 0.25 (async) protocol and waits for it; a transport error comes out as TTransportException.
extern alias ApacheThrift;

using System;
using System.Threading.Tasks;
using Thrift.Transport;
using A = ApacheThrift::Thrift;
using E = ApacheThrift::Thrift.Protocol.Entities;

namespace Thrift.Protocol
{
    /// <summary>
    /// In the old runtime every read and write member was abstract. Here the writes are virtual and
    /// forward to the async protocol, the reads are not virtual, and there are no message, set,
    /// byte, i16, i64 or binary members.
    /// </summary>
    public abstract class TProtocol : IDisposable
    {
        private readonly A.Protocol.TProtocol _inner;

        protected TProtocol(TTransport trans, A.Protocol.TProtocol inner)
        {
            Transport = trans;
            _inner = inner;
        }

        public TTransport Transport { get; }

        internal A.Protocol.TProtocol Inner
        {
            get
            {
                if (_inner == null)
                {
                    throw new NotSupportedException(GetType().Name + " is write-only");
                }
                return _inner;
            }
        }

        /// <summary>Releases the protocol's transport (the old API disposed protocols after use).</summary>
        public void Dispose()
        {
            _inner?.Dispose();
        }

        /// <summary>
        /// Only transport errors are rewrapped. A protocol error still comes out as the async
        /// library's own exception type, not as the old runtime's
        /// Thrift.Protocol.TProtocolException.
        /// </summary>
        internal static T Wait<T>(Func<ValueTask<T>> call)
        {
            try
            {
                return call().GetAwaiter().GetResult();
            }
            catch (A.Transport.TTransportException e)
            {
                throw new TTransportException(e.Message, e);
            }
        }

        internal static void Wait(Func<Task> call)
        {
            try
            {
                call().GetAwaiter().GetResult();
            }
            catch (A.Transport.TTransportException e)
            {
                throw new TTransportException(e.Message, e);
            }
        }

        public virtual void WriteStructBegin(TStruct struc)
        {
            Wait(() => Inner.WriteStructBeginAsync(new E.TStruct(struc.Name), default));
        }

        public virtual void WriteStructEnd()
        {
            Wait(() => Inner.WriteStructEndAsync(default));
        }

        public virtual void WriteFieldBegin(TField field)
        {
            Wait(() => Inner.WriteFieldBeginAsync(new E.TField(field.Name, (E.TType)field.Type, field.ID), default));
        }

        public virtual void WriteFieldEnd()
        {
            Wait(() => Inner.WriteFieldEndAsync(default));
        }

        public virtual void WriteFieldStop()
        {
            Wait(() => Inner.WriteFieldStopAsync(default));
        }

        public virtual void WriteListBegin(TList list)
        {
            Wait(() => Inner.WriteListBeginAsync(new E.TList((E.TType)list.ElementType, list.Count), default));
        }

        public virtual void WriteListEnd()
        {
            Wait(() => Inner.WriteListEndAsync(default));
        }

        public virtual void WriteMapBegin(TMap map)
        {
            Wait(() => Inner.WriteMapBeginAsync(new E.TMap((E.TType)map.KeyType, (E.TType)map.ValueType, map.Count), default));
        }

        public virtual void WriteMapEnd()
        {
            Wait(() => Inner.WriteMapEndAsync(default));
        }

        public virtual void WriteBool(bool b)
        {
            Wait(() => Inner.WriteBoolAsync(b, default));
        }

        public virtual void WriteI32(int i32)
        {
            Wait(() => Inner.WriteI32Async(i32, default));
        }

        public virtual void WriteDouble(double d)
        {
            Wait(() => Inner.WriteDoubleAsync(d, default));
        }

        public virtual void WriteString(string s)
        {
            Wait(() => Inner.WriteStringAsync(s, default));
        }

        public TStruct ReadStructBegin()
        {
            return new TStruct(Wait(() => Inner.ReadStructBeginAsync(default)).Name);
        }

        public void ReadStructEnd()
        {
            Wait(() => Inner.ReadStructEndAsync(default));
        }

        public TField ReadFieldBegin()
        {
            E.TField field = Wait(() => Inner.ReadFieldBeginAsync(default));
            return new TField(field.Name, (TType)field.Type, field.ID);
        }

        public void ReadFieldEnd()
        {
            Wait(() => Inner.ReadFieldEndAsync(default));
        }

        public TList ReadListBegin()
        {
            E.TList list = Wait(() => Inner.ReadListBeginAsync(default));
            return new TList((TType)list.ElementType, list.Count);
        }

        public void ReadListEnd()
        {
            Wait(() => Inner.ReadListEndAsync(default));
        }

        public TMap ReadMapBegin()
        {
            E.TMap map = Wait(() => Inner.ReadMapBeginAsync(default));
            return new TMap((TType)map.KeyType, (TType)map.ValueType, map.Count);
        }

        public void ReadMapEnd()
        {
            Wait(() => Inner.ReadMapEndAsync(default));
        }

        public bool ReadBool()
        {
            return Wait(() => Inner.ReadBoolAsync(default));
        }

        public int ReadI32()
        {
            return Wait(() => Inner.ReadI32Async(default));
        }

        public double ReadDouble()
        {
            return Wait(() => Inner.ReadDoubleAsync(default));
        }

        public string ReadString()
        {
            return Wait(() => Inner.ReadStringAsync(default));
        }
    }
}
