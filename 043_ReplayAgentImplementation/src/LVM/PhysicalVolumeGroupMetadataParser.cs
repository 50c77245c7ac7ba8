/*
 * Parses a byte buffer of brace-structured text metadata (key = value pairs, named groups in
 * braces, bracketed arrays and '#' line comments) and reports each item through callbacks given to
 * the constructor, without building a tree. The public entry point resets a group stack and a
 * state flag, then ReadMetadata walks the buffer, recursing one level for each opened group and
 * returning on its closing brace. The small readers all advance one shared position passed by ref.
 * Running past the end of the buffer is the normal way parsing stops, and it is accepted only when
 * no group is open and no token is half read.
 */
namespace Replay.Agent.Implementation.LVM
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    public class PhysicalVolumeGroupMetadataParser : IPhysicalVolumeGroupMetadataParser
    {
        /// <summary>
        /// Tab, line feed, carriage return and space, as ASCII byte values.
        /// </summary>
        private static readonly byte[] _whitespaces = { 0x9, 0xa, 0xd, 0x20 };
        /// <summary>
        /// ASCII codes of the digits '0' to '9'. IsInteger tests membership, so a sign is handled
        /// separately by the integer readers.
        /// </summary>
        private static readonly byte[] _integers = { 0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39 };
        /// <summary>
        /// Says what follows a key, as decided by ReadValueStructure from the next byte: '=' gives
        /// Single or Array, '{' gives Group, '}' gives CloseGroup, and anything else gives None,
        /// which ReadMetadata rejects.
        /// </summary>
        private enum ValueStructure
        {
            None,
            Single,
            Group,
            CloseGroup,
            Array
        }

        /// <summary>
        /// Kind of a scalar, chosen by ReadValueType from its first byte without consuming it.
        /// </summary>
        private enum ValueType
        {
            None,
            String,
            Integer
        }

        /// <summary>
        /// Phase of parsing. Its only use is in ReadPhysicalVolumeGroupMetadata, where any value
        /// but None at an out-of-range read means the buffer ended inside a token.
        /// </summary>
        private enum State
        {
            None,
            ReadingArray,
            ReadingValue,
            ReadingKey,
            ReadingStructure
        }

        /// <summary>
        /// Each callback receives a group key, or a key together with its parsed value.
        /// </summary>
        private Action<string> _groupClosedEvent;
        private Action<string> _groupOpenEvent;
        private Action<string, IList<object>> _newArrayValueEvent;
        private Action<string, string> _newStringValueEvent;
        private Action<string, long> _newIntegerValueEvent;

        /// <summary>
        /// Keys of the groups currently open, innermost on top; ReadMetadata pops one on each
        /// closing brace.
        /// </summary>
        private Stack<string> _groupsStack;
        private State _state;

        /// <summary>
        /// Each callback is invoked directly when its construct appears, so it must be non-null for
        /// any input containing that construct.
        /// </summary>
        public PhysicalVolumeGroupMetadataParser(Action<string> groupClosedEvent, Action<string> groupOpenEvent, Action<string, IList<object>> newArrayValueEvent, Action<string, string> newStringValueEvent, Action<string, long> newIntegerValueEvent)
        {
            _groupClosedEvent = groupClosedEvent;
            _groupOpenEvent = groupOpenEvent;
            _newArrayValueEvent = newArrayValueEvent;
            _newStringValueEvent = newStringValueEvent;
            _newIntegerValueEvent = newIntegerValueEvent;
        }

        /// <summary>
        /// Parses the whole buffer from position zero. Each instance serves one call: the finally
        /// block clears all five callbacks, so a later call on the same instance has none to
        /// invoke.
        /// </summary>
        public void ReadPhysicalVolumeGroupMetadata(byte[] data)
        {
            _groupsStack = new Stack<string>();
            _state = State.None;
            uint pos = 0;
            try
            {
                ReadMetadata(null, data, ref pos);
            }
            catch(IndexOutOfRangeException ex)
            {
                // The end of the buffer at top level, between entries, is a normal finish. Inside
                // a group or in the middle of a token it becomes an InvalidOperationException that
                // wraps the original. Other exceptions pass through unchanged.
                if (_groupsStack.Count != 0 || _state != State.None)
                {
                    throw new InvalidOperationException("Unexpected end of buffer occurred", ex);
                }
            }
            finally
            {
                // Clearing here runs on success and on failure alike.
                _groupClosedEvent = null;
                _groupOpenEvent = null;
                _newArrayValueEvent = null;
                _newStringValueEvent = null;
                _newIntegerValueEvent = null;
            }
        }

        /// <summary>
        /// Reads the entries of one nesting level until that level's closing brace, recursing for
        /// each nested group. Both callers pass a null key; key holds a value only between reading
        /// it and consuming its value, and it is reset after each entry so the next pass reads a
        /// fresh key.
        /// </summary>
        private void ReadMetadata(string key, byte[] data, ref uint pos)
        {
            while (true)
            {
                // State stays None while whitespace and comments are skipped, so a buffer that
                // ends here at top level is accepted.
                _state = State.None;
                SkipWhitespaces(data, ref pos);
                
                if (key == null)
                {
                    _state = State.ReadingKey;
                    key = ReadKey(data, ref pos);
                    // ReadKey returns an empty string when it meets '}', and the null key lets
                    // that '}' be read as CloseGroup below.
                    if (key.Length == 0)
                    {
                        key = null;
                    }
                }
                
                _state = State.ReadingStructure;
                ValueStructure valueStructure = ReadValueStructure(data, ref pos);

                // A closing brace ends this recursion level: the popped key is reported and
                // control returns to the level that pushed it. A '}' with an empty stack is an
                // error.
                if (valueStructure == ValueStructure.CloseGroup)
                {
                    if (_groupsStack.Count == 0)
                    {
                        throw new InvalidOperationException("Unexpected close group symbol occurred");
                    }

                    var group = _groupsStack.Pop();
                    _groupClosedEvent(group);
                    break;
                }

                if (valueStructure == ValueStructure.Group)
                {
                    // The key is pushed before recursing so the nested level's '}' pops it. The
                    // recursive call returns only after that brace, and the loop then reads the
                    // next sibling entry.
                    _groupsStack.Push(key);
                    _groupOpenEvent(key);
                    
                    ReadMetadata(null, data, ref pos);
                    key = null;
                }
                else
                {
                    // For example, "size = 2048" raises the integer callback with key size and
                    // 2048, and "tags = ["a", 1]" raises the array callback with a list holding a
                    // string and a long.
                    object value = null;
                    if (valueStructure == ValueStructure.Array)
                    {
                        _state = State.ReadingArray;
                        value = ReadArrayValue(data, ref pos);
                        _state = State.None;
                        _newArrayValueEvent(key, (IList<object>) value);
                    }
                    else if (valueStructure == ValueStructure.Single)
                    {
                        _state = State.ReadingValue;
                        ValueType valueType = ReadValueType(data, ref pos);
                        if (valueType == ValueType.String)
                        {
                            value = ReadStringValue(data, ref pos);
                            _newStringValueEvent(key, (string) value);
                        }
                        else if (valueType == ValueType.Integer)
                        {
                            value = ReadIntValue(data, ref pos);
                            _newIntegerValueEvent(key, (long) value);
                        }
                        else
                        {
                            throw new InvalidOperationException("Unknown value type occurred");
                        }

                        _state = State.None;
                    }
                    else
                    {
                        throw new InvalidOperationException("Unknown value structure occurred");
                    }

                    key = null;
                }
            }
        }

        /// <summary>
        /// Advances past whitespace and '#' comments, stopping on the first other byte without
        /// consuming it. A comment with no trailing line feed runs to the end of the buffer and
        /// throws IndexOutOfRangeException.
        /// </summary>
        private void SkipWhitespaces(byte[] data, ref uint pos)
        {
            while (true)
            {
                byte ch = data[pos];
                if (IsWhitespace(ch))
                {
                    pos++;
                }
                else if (IsComment(ch))
                {
                    // The first pass reads the '#' again. The loop exits after consuming the line
                    // feed, leaving pos on the byte after it.
                    while (ch != 0xa)
                    {
                        ch = data[pos++];
                    }
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Collects bytes up to the first whitespace, which is consumed, or up to '=' or '}', which
        /// are left unread for ReadValueStructure. '{' does not end a key, so "name {" depends on
        /// the space: the key is "name", and then '{' is read as Group.
        /// </summary>
        private string ReadKey(byte[] data, ref uint pos)
        {
            StringBuilder sb = new StringBuilder();

            while (true)
            {
                byte ch = data[pos++];
                if (IsWhitespace(ch))
                {
                    break;
                }
                if (ch == '=')
                {
                    pos--;
                    break;
                }
                // Bytes gathered before the '}' are discarded, so the result is empty and
                // ReadMetadata treats this as a group close rather than a key.
                if (ch == '}')
                {
                    pos--;
                    sb.Clear();
                    break;
                }

                // Each byte becomes one char, so multi-byte sequences are not decoded.
                sb.Append((char)ch);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads a double-quoted string starting at pos and leaves pos just past the closing quote.
        /// Backslashes are dropped, and a quote preceded by a backslash is kept as text: the bytes
        /// a \ " b " yield a"b.
        /// </summary>
        private string ReadStringValue(byte[] data, ref uint pos)
        {
            StringBuilder sb = new StringBuilder();

            byte ch = data[pos];
            if (ch != 0x22)
            {
                throw new InvalidOperationException("String value should start with '\"' character");
            }
            pos++;

            while (true)
            {
                ch = data[pos++];
                // Sometimes string is defined using escaped quotes
                if (ch == '\\')
                {
                    continue;
                }
                if (ch == '\"')
                {
                    // pos already points past the quote, so pos - 2 is the byte before it.
                    if (ch == '\"' && data[pos - 2] == '\\')
                    {
                        sb.Append((char)ch);
                        continue;
                    }
                    break;
                }
                sb.Append((char)ch);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads an optional '-' and then digits, stopping at the first non-digit without consuming
        /// it. The end-of-buffer check applies only after something has been collected, so a number
        /// that ends the buffer finishes normally. Values outside the long range make long.Parse
        /// throw OverflowException.
        /// </summary>
        private long ReadIntValue(byte[] data, ref uint pos)
        {
            StringBuilder sb = new StringBuilder();
            
            while (true)
            {
                if (sb.Length > 0 && IsEndOfStream(data, pos))
                {
                    break;
                }

                byte ch = data[pos];
                if (IsInteger(ch))
                {
                    sb.Append((char)ch);
                    pos++;
                }
                else
                {
                    bool shouldBreak = true;

                    // A minus is accepted only as the first character; ReadValueType has already
                    // checked that a digit follows it. A later '-' ends the number.
                    if (sb.Length == 0)
                    {
                        // If it's a negative value then we should go to the next character
                        if (ch == '-')
                        {
                            sb.Append((char)ch);
                            pos++;
                            shouldBreak = false;
                        }
                        else
                        {
                            throw new InvalidOperationException("Integer value cannot be empty");
                        }
                    }

                    if (shouldBreak)
                    {
                        break;
                    }
                }
            }

            return long.Parse(sb.ToString());
        }

        /// <summary>
        /// Reads '[' and then scalar elements until ']', returning strings and longs in source
        /// order; "[]" gives an empty list. A comma is consumed when present but is not required,
        /// so "[1 2]" also yields two elements. Nested arrays and other element kinds throw.
        /// </summary>
        private IList<object> ReadArrayValue(byte[] data, ref uint pos)
        {
            List<object> list = new List<object>();
            byte ch = data[pos];
            if (ch != '[')
            {
                throw new InvalidOperationException("Array value should start with '[' character");
            }
            pos++;

            while (true)
            {
                SkipWhitespaces(data, ref pos);
                ch = data[pos];
                if (ch == ']')
                {
                    pos++;
                    break;
                }
                if (ch == ',')
                {
                    pos++;
                    SkipWhitespaces(data, ref pos);
                }

                ValueType valueType = ReadValueType(data, ref pos);
                object value = null;
                if (valueType == ValueType.Integer)
                {
                    value = ReadIntValue(data, ref pos);
                }
                else if (valueType == ValueType.String)
                {
                    value = ReadStringValue(data, ref pos);
                }
                else
                {
                    throw new InvalidOperationException("Unknown value type occurred");
                }

                list.Add(value);
            }

            return list;
        }

        /// <summary>
        /// Consumes one byte and classifies it. For '=' it also skips whitespace and looks at the
        /// next byte, returning Array when '[' follows and leaving pos on that byte for the value
        /// reader.
        /// </summary>
        private ValueStructure ReadValueStructure(byte[] data, ref uint pos)
        {
            byte ch = data[pos++];

            switch (ch)
            {
                case 0x3d:
                    SkipWhitespaces(data, ref pos);
                    ch = data[pos];
                    if (ch == '[')
                    {
                        return ValueStructure.Array;
                    }

                    return ValueStructure.Single;
                case 0x7b: return ValueStructure.Group;
                case 0x7d: return ValueStructure.CloseGroup;
                default: return ValueStructure.None;
            }
        }

        /// <summary>
        /// Looks at pos without consuming it: a quote means String, a digit or a '-' followed by a
        /// digit means Integer, and anything else means None.
        /// </summary>
        private ValueType ReadValueType(byte[] data, ref uint pos)
        {
            byte ch = data[pos];
            if (ch == '\"')
            {
                return ValueType.String;
            }

            if (IsInteger(ch) || (ch == '-' && IsInteger(data[pos + 1])))
            {
                return ValueType.Integer;
            }

            return ValueType.None;
        }

        private bool IsWhitespace(byte ch)
        {
            return Array.IndexOf(_whitespaces, ch) != -1;
        }

        private bool IsInteger(byte ch)
        {
            return Array.IndexOf(_integers, ch) != -1;
        }

        private bool IsComment(byte ch)
        {
            return ch == '#';
        }

        /// <summary>
        /// True once pos has reached or passed the buffer length.
        /// </summary>
        private bool IsEndOfStream(byte[] data, uint pos)
        {
            return pos >= (uint)data.LongLength;
        }
    }
}
