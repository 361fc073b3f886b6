/*
 * Serializes a tree of keyed values into a byte array and reads it back. A BinaryNode built with
 * only a key is in write mode: each put appends a value to an in-memory stream and records the
 * key's hash with that value's offset, and putChild and putChildren register nested nodes. toByte
 * appends the children after the values and puts a table of hash/offset pairs in front of the
 * body. A node built from bytes reads that table back, keeps the rest as its body, and each get
 * seeks to the stored offset. Test round-trips a sample tree and logs what it reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class BinaryDocument : Document
{


    #region Test
    /// <summary>
    /// Builds a node holding an int, long, double, int[], string, one child and three children,
    /// serializes it, then reads every value back from a new node. The expected log is 1234, 4, 5,
    /// 7, hahaha, str2, 1 and 5.
    /// </summary>
    public static void Test()
    {
        BinaryNode node = new BinaryNode("");

        node.put("xf", 1234);
        node.put("lash", (long)4);
        node.put("what", (double)5);
        node.put("ar", new int[] { 0, 7, 0 });
        node.put("str", "hahaha");
        var child = node.putChild("child");
        child.put("child_aaa", 1);
        var children = node.putChildren("children", 3);
        children[0].put("children_aaa", 5);

        byte[] data = node.toByte();

        BinaryNode node2 = new BinaryNode("", data);
        Debug.Log(node2.get("xf", 0));
        Debug.Log(node2.get("lash", (long)0));
        Debug.Log(node2.get("what", (double)0));
        Debug.Log(node2.get("ar", new int[0])[1]);
        Debug.Log(node2.get("str", string.Empty));
        // No value was stored under this key, so the default passed in is returned.
        Debug.Log(node2.get("str2", "str2"));
        child = node2.getChild("child");
        Debug.Log(child.get("child_aaa", 0));
        children = node2.getChildren("children");
        Debug.Log(children[0].get("children_aaa", 0));
    }
    #endregion

    #region BinaryNode
    /// <summary>
    /// Works in one of two modes chosen by the constructor. A key-only node only accepts put and
    /// child calls. A node built from bytes only answers get calls, because the other mode's stream
    /// and reader stay null.
    /// </summary>
    public class BinaryNode : Document.SNode
    {
        /// <summary>
        /// The body being written in write mode. Every offset stored in _data during put is a
        /// position in this stream.
        /// </summary>
        private MemoryStream _outputStream;
        private BinaryWriter _output;

        /// <summary>
        /// The body of a node read from bytes. It starts right after the hash/offset table, so the
        /// offsets in _data index it directly.
        /// </summary>
        private MemoryStream _inputStream;
        private BinaryReader _input;
        /// <summary>
        /// Added to every stored offset before seeking. Both reading constructors set it to 0.
        /// </summary>
        private int _offset;

        /// <summary>
        /// Maps hash(key) to the byte offset of that key's value, measured from the start of the
        /// body.
        /// </summary>
        private Dictionary<int, int> _data;
        private string _key;

        /// <summary>
        /// Children by key, each value either a single BinaryNode or a BinaryNode[]. Only write
        /// mode fills it, and toByte serializes it.
        /// </summary>
        private Dictionary<string, object> children;

        private bool isOutput;

        public BinaryNode(string key)
        {
            _key = key;
            _data = new Dictionary<int, int>();
            children = new Dictionary<string, object>();
            _outputStream = new MemoryStream();
            _output = new BinaryWriter(_outputStream);

            isOutput = true;
        }

        /// <summary>
        /// Parses the layout written by toByte: an int entry count, then that many pairs of int
        /// hash and int offset. For three entries the header is 4 + 3 * 8 = 28 bytes, and the body
        /// starts at byte 28.
        /// </summary>
        public BinaryNode(string key, byte[] data)
        {
            _key = key;
            _data = new Dictionary<int, int>();

            MemoryStream input = new MemoryStream(data);
            BinaryReader intput = new BinaryReader(input);
            int finalDataSize = data.Length;
            int length = intput.ReadInt32();
            for (int i = 0; i < length; i++)
            {
                int key2 = intput.ReadInt32();
                int val2 = intput.ReadInt32();
                // Add throws on a repeated hash. toByte writes each dictionary key once, so its
                // own output never repeats one.
                _data.Add(key2, val2);
            }

            // Limits the body stream to the bytes after the header, so an offset of 0 maps to the
            // first body byte, as it did when written.
            _inputStream = new MemoryStream(data, (int)input.Position, finalDataSize - (int)input.Position);
            _input = new BinaryReader(_inputStream);
            _offset = 0;
        }

        /// <summary>
        /// Same parse as above, but over a window of data that starts at offset and spans length
        /// bytes. getChild and getChildren use it to read a nested node without copying it out
        /// first.
        /// </summary>
        public BinaryNode(string key, byte[] data, int offset, int length)
        {
            _key = key;
            _data = new Dictionary<int, int>();

            MemoryStream input = new MemoryStream(data, offset, length);
            BinaryReader intput = new BinaryReader(input);
            int finalDataSize = length;
            int tlength = intput.ReadInt32();
            for (int i = 0; i < tlength; i++)
            {
                int key2 = intput.ReadInt32();
                int val2 = intput.ReadInt32();
                _data.Add(key2, val2);
            }

            // input.Position is counted from the window start. Adding offset gives the absolute
            // index of the body, and subtracting it from length leaves the body size.
            _inputStream = new MemoryStream(data, (int)input.Position + offset,
                finalDataSize - (int)input.Position);
            _input = new BinaryReader(_inputStream);
            _offset = 0;
        }

        public override string key()
        {
            return _key;
        }

        /// <summary>
        /// A null or empty key hashes to 0. Sums wrap on overflow in the default unchecked context.
        /// </summary>
        private int hash(string key)
        {
            int hash = 0;
            if (key == null)
            {
                return 0;
            }
            int n = key.Length;
            for (int i = 0; i < key.Length; i++)
            {
                // Multiplication binds tighter than - and +, which bind tighter than ^, so each
                // term is (key[i] * 31) ^ (n - i + 1). For "ar" that gives 3007 ^ 3 = 3004 plus
                // 3534 ^ 2 = 3532, for 6536. Keys with equal sums share one table entry.
                hash += key[i] * 31 ^ n - i + 1;
            }

            return hash;
        }

        #region Put
        /// <summary>
        /// The offset is taken before writing, so the entry points at the value's first byte.
        /// Putting a key again repoints the entry, and the earlier bytes stay in the stream with
        /// nothing referring to them.
        /// </summary>
        public override void put(string key, int v)
        {
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                _output.Write(v);
            }
            catch (IOException)
            {
            }
        }

        public override void put(string key, long v)
        {
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                _output.Write(v);
            }
            catch (IOException)
            {
            }
        }

        public override void put(string key, double v)
        {
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                _output.Write(v);
            }
            catch (IOException)
            {
            }
        }

        public override void put(string key, bool v)
        {
            // Booleans take one byte, and get treats only 1 as true.
            byte d = (byte)(v ? 1 : 0);
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                _output.Write(d);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Written as an int byte count followed by the UTF-8 bytes. A null string throws in
        /// GetBytes and the exception is swallowed, but the entry was already recorded at the
        /// current end of the stream.
        /// </summary>
        public override void put(string key, string v)
        {
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(v);
                _output.Write(bytes.Length);
                _output.Write(bytes);
            }
            catch (System.Exception)
            {
            }
        }

        public override void put(string key, int[] v)
        {
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                // The prefix is the byte length, not the element count, and get divides it by 4
                // again. For {0, 7, 0} the prefix is 12, followed by 12 bytes.
                _output.Write(v.Length * 4);//int占4字节
                for (int i = 0; i < v.Length; i++)
                {
                    _output.Write(v[i]);
                }
            }
            catch (IOException)
            {

            }
        }

        public override void put(string key, long[] v)
        {
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                // The byte length is written here, so get divides it by 8 to recover the element
                // count.
                _output.Write(v.Length * 8);//long占8字节
                for (int i = 0; i < v.Length; i++)
                {
                    _output.Write(v[i]);
                }
            }
            catch (IOException)
            {

            }
        }

        public override void put(string key, double[] v)
        {
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                _output.Write(v.Length * 8);//double占8字节
                for (int i = 0; i < v.Length; i++)
                {
                    _output.Write(v[i]);
                }
            }
            catch (IOException)
            {

            }
        }

        public override void put(string key, bool[] v)
        {
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                // With one byte per element, this prefix is both the byte length and the element
                // count.
                _output.Write(v.Length);//byte占1字节
                for (int i = 0; i < v.Length; i++)
                {
                    _output.Write((byte)(v[i] ? 1 : 0));
                }
            }
            catch (IOException)
            {

            }
        }

        public override void put(string key, string[] v)
        {
            _data[hash(key)] = (int)_output.BaseStream.Position;
            try
            {
                // Unlike the numeric arrays, the prefix is the element count, and each element
                // carries its own UTF-8 byte count.
                _output.Write(v.Length);
                for (int i = 0; i < v.Length; i++)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(v[i]);
                    _output.Write(bytes.Length);
                    _output.Write(bytes);
                }
            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        #region Child
        /// <summary>
        /// The child is serialized only when the parent's toByte runs, so all puts on the child
        /// must come before that call. Reusing a key replaces the earlier child.
        /// </summary>
        public override SNode putChild(string key)
        {
            BinaryNode child = new BinaryNode(key);
            children[key] = child;
            return child;
        }

        /// <summary>
        /// All count nodes share the same key and are stored together as one array entry.
        /// </summary>
        public override SNode[] putChildren(string key, int count)
        {
            BinaryNode[] child = new BinaryNode[count];
            for (int i = 0; i < child.Length; i++)
            {
                child[i] = new BinaryNode(key);
            }
            children[key] = child;
            return child;
        }
        #endregion

        /// <summary>
        /// Appends each child after the values already written, then builds the output as header
        /// followed by the body. Returns null if an IOException occurs.
        /// </summary>
        public byte[] toByte()
        {
            try
            {
                children.ForEach(v =>
                {
                    if (v.Value is BinaryNode[])
                    {
                        // An array child is written as an int element count, then each element's
                        // serialized bytes with an int length prefix. getChildren walks the same
                        // sequence.
                        _data[hash(v.Key)] = (int)_output.BaseStream.Position;

                        BinaryNode[] list = (BinaryNode[])v.Value;
                        _output.Write(list.Length);
                        for (int i = 0; i < list.Length; i++)
                        {
                            byte[] node = list[i].toByte();
                            _output.Write(node.Length);
                            _output.Write(node);
                        }
                    }
                    else
                    {

                        // A single child is written as its serialized length followed by its
                        // bytes. getChild reads the length and parses exactly that window.
                        _data[hash(v.Key)] = (int)_output.BaseStream.Position;

                        BinaryNode node = (BinaryNode)v.Value;
                        byte[] nodeByte = node.toByte();
                        _output.Write(nodeByte.Length);
                        _output.Write(nodeByte);
                    }
                });

                // For Test's root node there are 7 entries (xf, lash, what, ar, str, child,
                // children), so 4 + 7 * 8 = 60 header bytes come before the body.
                MemoryStream endStream = new MemoryStream();
                BinaryWriter output = new BinaryWriter(endStream);
                output.Write(_data.Count);
                _data.ForEach(v =>
                {
                    output.Write(v.Key);
                    output.Write(v.Value);
                });
                output.Write(_outputStream.ToArray());

                return endStream.ToArray();
            }
            catch (IOException)
            {
            }
            return null;
        }

        public void fromByte(byte[] data)
        {

        }

        #region Get
        /// <summary>
        /// Nothing records a value's type, so reading a key stored as a different type reinterprets
        /// whatever bytes sit at its offset.
        /// </summary>
        public override int get(string key, int dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                _inputStream.Position = _offset + _data[hash(key)];
                return _input.ReadInt32();
            }
            return dfV;
        }

        public override long get(string key, long dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                _inputStream.Position = _offset + _data[hash(key)];
                return _input.ReadInt64();
            }
            return dfV;
        }

        public override double get(string key, double dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                _inputStream.Position = _offset + _data[hash(key)];
                return _input.ReadDouble();
            }
            return dfV;
        }

        public override bool get(string key, bool dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                _inputStream.Position = _offset + _data[hash(key)];
                return _input.ReadByte() == 1;
            }
            return dfV;
        }

        public override string get(string key, string dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                // Reads the int byte count and then exactly that many bytes, mirroring the string
                // put. A decode failure falls through to dfV.
                int pos = _data[hash(key)];
                _inputStream.Position = _offset + pos;
                int length = _input.ReadInt32();
                byte[] bytes = _input.ReadBytes(length);
                try
                {
                    return System.Text.Encoding.UTF8.GetString(bytes);
                }
                catch (System.Exception)
                {
                    
                }
            }
            return dfV;
        }

        public override int[] get(string key, int[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                int pos = _data[hash(key)];
                _inputStream.Position = _offset + pos;
                int length = _input.ReadInt32();
                // Converts the stored byte length back to an element count, for example 12 / 4 =
                // 3.
                int[] v = new int[length / 4];
                for (int i = 0; i < v.Length; i++)
                {
                    v[i] = _input.ReadInt32();
                }
                return v;
            }
            return dfV;
        }

        public override long[] get(string key, long[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                int pos = _data[hash(key)];
                _inputStream.Position = _offset + pos;
                int length = _input.ReadInt32();
                long[] v = new long[length / 8];
                for (int i = 0; i < v.Length; i++)
                {
                    v[i] = _input.ReadInt64();
                }
                return v;
            }
            return dfV;
        }

        public override double[] get(string key, double[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                int pos = _data[hash(key)];
                _inputStream.Position = _offset + pos;
                int length = _input.ReadInt32();
                double[] v = new double[length / 8];
                for (int i = 0; i < v.Length; i++)
                {
                    v[i] = _input.ReadDouble();
                }
                return v;
            }
            return dfV;
        }

        public override bool[] get(string key, bool[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                int pos = _data[hash(key)];
                _inputStream.Position = _offset + pos;
                int length = _input.ReadInt32();
                // For bool[] the prefix is already the element count.
                bool[] v = new bool[length];
                for (int i = 0; i < v.Length; i++)
                {
                    v[i] = _input.ReadByte() == 1;
                }
                return v;
            }
            return dfV;
        }

        public override string[] get(string key, string[] dfV)
        {
            if (_data.ContainsKey(hash(key)))
            {
                int pos = _data[hash(key)];
                _inputStream.Position = _offset + pos;
                int length = _input.ReadInt32();
                string[] v = new string[length];
                for (int i = 0; i < v.Length; i++)
                {
                    int length2 = _input.ReadInt32();
                    byte[] bytes = _input.ReadBytes(length2);
                    // If decoding an element fails, that slot stays null while the remaining
                    // elements are still read.
                    try
                    {
                        v[i] = System.Text.Encoding.UTF8.GetString(bytes);
                    }
                    catch (System.Exception)
                    {
                        
                    }
                }
                return v;
            }
            return dfV;
        }
        #endregion

        /// <summary>
        /// Returns null when the key is absent. Otherwise it reads the child's length prefix and
        /// parses the child from a copy of this body. The child's window starts at the position
        /// just after that prefix.
        /// </summary>
        public override SNode getChild(string key)
        {
            if (_data.ContainsKey(hash(key)))
            {
                int pos = _data[hash(key)];
                _inputStream.Position = _offset + pos;
                int length = _input.ReadInt32();
                // ToArray copies this node's body from its own start, so the relative Position
                // lines up with indexes in the copy.
                BinaryNode child2 = new BinaryNode("key", _inputStream.ToArray(), (int)_inputStream.Position,
                    length);

                return child2;
            }
            return null;
        }

        /// <summary>
        /// Reads the element count, then for each child reads a length prefix and builds a node
        /// over that window. Returns null when the key is absent.
        /// </summary>
        public override SNode[] getChildren(string key)
        {
            if (_data.ContainsKey(hash(key)))
            {
                int pos = _data[hash(key)];
                _inputStream.Position = _offset + pos;
                int length = _input.ReadInt32();
                BinaryNode[] child = new BinaryNode[length];
                for (int i = 0; i < length; i++)
                {
                    int length2 = _input.ReadInt32();
                    child[i] = new BinaryNode(key, _inputStream.ToArray(), (int)_inputStream.Position, length2);
                    // Building the child does not move this stream, so the position must skip that
                    // child's bytes to reach the next length prefix.
                    _inputStream.Position = _inputStream.Position + length2;
                }
                return child;
            }
            return null;
        }
    }
    #endregion
}
