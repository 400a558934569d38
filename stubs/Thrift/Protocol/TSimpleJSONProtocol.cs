// Stand-in for the old synchronous Apache Thrift C# runtime: plain, write-only JSON (structs as objects keyed by
// field name, lists as arrays, maps as objects with their keys as strings). Reading throws NotSupportedException.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    /// <summary>
    /// Turns Thrift write calls into plain JSON text sent through the transport as UTF-8. A stack
    /// of scopes, one per open struct, list or map, counts the values written so far, so each next
    /// value gets its comma or, inside a map, its colon. Map entries alternate key and value, so an
    /// even count marks a key, and number or bool keys are quoted because JSON keys must be
    /// strings.
    /// </summary>
    public class TSimpleJSONProtocol : TProtocol
    {
        /// <summary>One open object, array or map: how many values it holds so far.</summary>
        private class Scope
        {
            public bool IsMap;
            public bool IsList;
            public int Count;
        }

        private readonly Stack<Scope> _scopes = new Stack<Scope>();

        public TSimpleJSONProtocol(TTransport trans) : base(trans, null)
        {
        }

        private void Put(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            Transport.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Writes the separator due before a value; true when the value is a map key.</summary>
        private bool BeginValue()
        {
            if (_scopes.Count == 0)
            {
                return false;
            }
            Scope scope = _scopes.Peek();
            if (scope.IsList)
            {
                if (scope.Count++ > 0)
                {
                    Put(",");
                }
            }
            else if (scope.IsMap)
            {
                bool isKey = scope.Count % 2 == 0;
                if (!isKey)
                {
                    Put(":");
                }
                else if (scope.Count > 0)
                {
                    Put(",");
                }
                scope.Count++;
                return isKey;
            }
            return false;
        }

        private void PutScalar(string text)
        {
            Put(BeginValue() ? Quote(text) : text);
        }

        private static string Quote(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.Append('"').ToString();
        }

        public override void WriteStructBegin(TStruct struc)
        {
            BeginValue();
            Put("{");
            _scopes.Push(new Scope());
        }

        public override void WriteStructEnd()
        {
            _scopes.Pop();
            Put("}");
        }

        public override void WriteFieldBegin(TField field)
        {
            Scope scope = _scopes.Peek();
            if (scope.Count++ > 0)
            {
                Put(",");
            }
            Put(Quote(field.Name) + ":");
        }

        public override void WriteFieldEnd()
        {
        }

        public override void WriteFieldStop()
        {
        }

        public override void WriteListBegin(TList list)
        {
            BeginValue();
            Put("[");
            _scopes.Push(new Scope { IsList = true });
        }

        public override void WriteListEnd()
        {
            _scopes.Pop();
            Put("]");
        }

        public override void WriteMapBegin(TMap map)
        {
            BeginValue();
            Put("{");
            _scopes.Push(new Scope { IsMap = true });
        }

        public override void WriteMapEnd()
        {
            _scopes.Pop();
            Put("}");
        }

        public override void WriteBool(bool b)
        {
            PutScalar(b ? "true" : "false");
        }

        public override void WriteI32(int i32)
        {
            PutScalar(i32.ToString(CultureInfo.InvariantCulture));
        }

        public override void WriteDouble(double d)
        {
            PutScalar(d.ToString("R", CultureInfo.InvariantCulture));
        }

        public override void WriteString(string s)
        {
            BeginValue();
            Put(Quote(s ?? ""));
        }
    }
}
