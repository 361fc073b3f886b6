/// <summary>
/// Abstract key-value tree for storing data. An SNode exposes key(); put overloads for int, long,
/// double, bool and string values and arrays of each; putChild and putChildren to add one or count
/// nested nodes under a key; and matching get overloads plus getChild and getChildren. Each get
/// overload takes a second argument, dfV, of the type it returns, and the compiler picks the
/// overload from that argument's type.
/// </summary>
public abstract class Document
{
    public abstract class SNode
    {
        public abstract string key();
        public abstract void put(string key, int v);
        public abstract void put(string key, long v);
        public abstract void put(string key, double v);
        public abstract void put(string key, bool v);
        public abstract void put(string key, string v);
        public abstract void put(string key, int[] v);
        public abstract void put(string key, long[] v);
        public abstract void put(string key, double[] v);
        public abstract void put(string key, bool[] v);
        public abstract void put(string key, string[] v);
        public abstract SNode putChild(string key);
        public abstract SNode[] putChildren(string key, int count);
        public abstract int get(string key, int dfV);
        public abstract long get(string key, long dfV);
        public abstract double get(string key, double dfV);
        public abstract bool get(string key, bool dfV);
        public abstract string get(string key, string dfV);
        public abstract int[] get(string key, int[] dfV);
        public abstract long[] get(string key, long[] dfV);
        public abstract double[] get(string key, double[] dfV);
        public abstract bool[] get(string key, bool[] dfV);
        public abstract string[] get(string key, string[] dfV);
        public abstract SNode getChild(string key);
        public abstract SNode[] getChildren(string key);
    }
}
