// Small working replacement of CodeStage.AntiCheat.ObscuredTypes: values kept XOR-ed with a random key.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// Neither struct overrides Equals, so equal values made apart differ by their random keys and
    /// compare unequal, unlike the library's types, which compare the held values.
    /// </summary>
    public struct ObscuredString
    {
        private char m_key;
        private char[] m_hidden;

        public ObscuredString(string _value)
        {
            m_key = (char)Random.Shared.Next(1, char.MaxValue);
            m_hidden = _value == null ? null : Xor(_value.ToCharArray(), m_key);
        }

        private static char[] Xor(char[] _chars, char _key)
        {
            for (int i = 0; i < _chars.Length; i++)
            {
                _chars[i] = (char)(_chars[i] ^ _key);
            }
            return _chars;
        }

        public static implicit operator ObscuredString(string _value) { return new ObscuredString(_value); }

        public static implicit operator string(ObscuredString _value)
        {
            return _value.m_hidden == null ? null : new string(Xor((char[])_value.m_hidden.Clone(), _value.m_key));
        }

        public override string ToString() { return this; }
    }

    public struct ObscuredInt
    {
        private int m_key;
        private int m_hidden;

        public ObscuredInt(int _value)
        {
            m_key = Random.Shared.Next();
            m_hidden = _value ^ m_key;
        }

        public static implicit operator ObscuredInt(int _value) { return new ObscuredInt(_value); }
        public static implicit operator int(ObscuredInt _value) { return _value.m_hidden ^ _value.m_key; }

        public override string ToString() { return ((int)this).ToString(); }
    }
}
