// The unit that the device stand-ins play (the CCN COM server's unit and the one on the Kvaser and
// PEAK CAN adapters): a text file, Unit.txt beside the program, that the user makes. It is read at
// each message and written at each write, so what the program writes stays in it. No file, no unit.
// One entry a line, '#' begins a comment. Bytes are hex pairs (0A), N*XX (N times the byte XX, N
// decimal) or "text" (its ASCII characters).
//   ccn <address> <3 header bytes> = <bytes>        what a CCN node keeps under a header (the
//                                                   data after the header)
//   can <id> <bytes> = <id> <bytes> [; <id> <bytes>]  a frame the program sends (its id and first
//                                                   bytes) and the frames that answer it
//   can <id> <bytes> > <id> <bytes>                 a write: the further bytes of a frame sent so
//                                                   replace those after the given first bytes in
//                                                   the answer frames that begin so
// The data recorder (ccn 30, headers 00 ...) holds records: the n-th line under a record block's
// header (00 0D ..) is record n's, the last one if fewer (record n is the one last requested at
// 00 0C 01: 01 n). A search table written (00 10 01: start and end month, day, year) is answered
// with status 0 and the first and last record whose header (00 0D 03, bytes 2-4 month, day, year)
// is dated inside its range, 0 and 0 if none.
// The file is shared by source with the CAN adapter stand-ins.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnitStandIn
{
    internal static class UnitFile
    {
        private class Entry
        {
            public string Kind;
            public int Id;
            public byte[] Data;
            public string Op;
            public List<KeyValuePair<int, byte[]>> Frames = new List<KeyValuePair<int, byte[]>>();
        }

        private static readonly object fileLock = new object();

        public static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Unit.txt"); }
        }

        /// <summary>
        /// What the CCN node at the address keeps under the header; null when there is no unit or
        /// nothing under that header.
        /// </summary>
        public static byte[] ReadCcn(byte address, byte[] header)
        {
            lock (fileLock)
            {
                List<string> lines = Load();
                int index = FindCcn(lines, address, header, IsRecorder(address, header, 0x0D) ? Record(lines) - 1 : 0);
                return index < 0 ? null : Parse(lines[index]).Frames[0].Value;
            }
        }

        /// <summary>
        /// Keeps the data under the header of the CCN node at the address.
        /// </summary>
        public static void WriteCcn(byte address, byte[] header, byte[] data)
        {
            lock (fileLock)
            {
                List<string> lines = Load() ?? new List<string>();
                Entry entry = new Entry { Kind = "ccn", Id = address, Data = header, Op = "=" };
                entry.Frames.Add(new KeyValuePair<int, byte[]>(-1, IsRecorder(address, header, 0x10) ? Search(lines, data) : data));
                int index = FindCcn(lines, address, header, 0);
                if (index < 0)
                {
                    lines.Add(Format(entry));
                }
                else
                {
                    lines[index] = Format(entry);
                }
                File.WriteAllLines(FilePath, lines.ToArray());
            }
        }

        /// <summary>
        /// The unit's answer to a CAN frame: the write entries it matches change the answer
        /// frames they name (kept in the file), then the first answer entry it matches gives its
        /// frames. No unit or no entry: no frame.
        /// </summary>
        public static List<KeyValuePair<int, byte[]>> AnswerCan(int id, byte[] data)
        {
            List<KeyValuePair<int, byte[]>> answer = new List<KeyValuePair<int, byte[]>>();
            lock (fileLock)
            {
                List<string> lines = Load();
                if (lines == null)
                {
                    return answer;
                }
                bool written = false;
                for (int i = 0; i < lines.Count; i++)
                {
                    Entry write = Parse(lines[i]);
                    if (write == null || write.Kind != "can" || write.Op != ">" || !Matches(write, id, data))
                    {
                        continue;
                    }
                    KeyValuePair<int, byte[]> target = write.Frames[0];
                    for (int j = 0; j < lines.Count; j++)
                    {
                        Entry entry = Parse(lines[j]);
                        if (entry == null || entry.Kind != "can" || entry.Op != "=")
                        {
                            continue;
                        }
                        for (int f = 0; f < entry.Frames.Count; f++)
                        {
                            KeyValuePair<int, byte[]> frame = entry.Frames[f];
                            if (frame.Key == target.Key && StartsWith(frame.Value, target.Value))
                            {
                                byte[] value = new byte[target.Value.Length + data.Length - write.Data.Length];
                                Array.Copy(target.Value, value, target.Value.Length);
                                Array.Copy(data, write.Data.Length, value, target.Value.Length, data.Length - write.Data.Length);
                                entry.Frames[f] = new KeyValuePair<int, byte[]>(frame.Key, value);
                                lines[j] = Format(entry);
                                written = true;
                            }
                        }
                    }
                }
                if (written)
                {
                    File.WriteAllLines(FilePath, lines.ToArray());
                }
                foreach (string line in lines)
                {
                    Entry entry = Parse(line);
                    if (entry != null && entry.Kind == "can" && entry.Op == "=" && Matches(entry, id, data))
                    {
                        answer.AddRange(entry.Frames);
                        break;
                    }
                }
            }
            return answer;
        }

        private static List<string> Load()
        {
            return File.Exists(FilePath) ? new List<string>(File.ReadAllLines(FilePath)) : null;
        }

        /// <summary>
        /// The line of the skip+1-th entry under the header of the CCN node at the address (the
        /// last one if fewer); -1 if none.
        /// </summary>
        private static int FindCcn(List<string> lines, byte address, byte[] header, int skip)
        {
            int found = -1;
            for (int i = 0; lines != null && i < lines.Count; i++)
            {
                Entry entry = Parse(lines[i]);
                if (entry != null && entry.Kind == "ccn" && entry.Id == address && StartsWith(entry.Data, header) && entry.Data.Length == header.Length)
                {
                    found = i;
                    if (skip-- <= 0)
                    {
                        break;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Whether the header is one of the data recorder's (address 30) in the table given.
        /// </summary>
        private static bool IsRecorder(byte address, byte[] header, byte table)
        {
            return address == 0x30 && header[0] == 0 && header[1] == table;
        }

        /// <summary>
        /// The record last requested of the recorder (00 0C 01: 01 n); 0 if none.
        /// </summary>
        private static int Record(List<string> lines)
        {
            int index = FindCcn(lines, 0x30, new byte[] { 0, 0x0C, 1 }, 0);
            byte[] request = index < 0 ? null : Parse(lines[index]).Frames[0].Value;
            return request != null && request.Length > 1 ? request[1] : 0;
        }

        /// <summary>
        /// The recorder's search table after its search: status 0 and the first and last record
        /// whose header (00 0D 03) is dated inside the range written.
        /// </summary>
        private static byte[] Search(List<string> lines, byte[] table)
        {
            int record = 0, first = 0, last = 0;
            foreach (string line in lines)
            {
                Entry entry = Parse(line);
                if (entry == null || entry.Kind != "ccn" || entry.Id != 0x30 || !StartsWith(entry.Data, new byte[] { 0, 0x0D, 3 }))
                {
                    continue;
                }
                record++;
                byte[] header = entry.Frames[0].Value;
                if (header.Length >= 5 && Date(header, 2) >= Date(table, 0) && Date(header, 2) <= Date(table, 3))
                {
                    first = first == 0 ? record : first;
                    last = record;
                }
            }
            byte[] answer = (byte[])table.Clone();
            answer[6] = 0;
            answer[7] = (byte)first;
            answer[8] = (byte)(first >> 8);
            answer[9] = (byte)last;
            answer[10] = (byte)(last >> 8);
            return answer;
        }

        /// <summary>
        /// A month, day, year date at the index as a number that orders dates (yymmdd).
        /// </summary>
        private static int Date(byte[] data, int index)
        {
            return data[index + 2] * 10000 + data[index] * 100 + data[index + 1];
        }

        private static bool Matches(Entry entry, int id, byte[] data)
        {
            return entry.Id == id && StartsWith(data, entry.Data);
        }

        private static bool StartsWith(byte[] data, byte[] start)
        {
            if (data.Length < start.Length)
            {
                return false;
            }
            for (int i = 0; i < start.Length; i++)
            {
                if (data[i] != start[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An entry of a line; null for a comment, a blank line or a line not laid out as above.
        /// </summary>
        private static Entry Parse(string line)
        {
            List<string> tokens = Tokens(line);
            if (tokens.Count < 3 || (tokens[0] != "ccn" && tokens[0] != "can"))
            {
                return null;
            }
            try
            {
                Entry entry = new Entry { Kind = tokens[0], Id = int.Parse(tokens[1], NumberStyles.HexNumber) };
                int i = 2;
                entry.Data = Bytes(tokens, ref i);
                if (i >= tokens.Count || (tokens[i] != "=" && tokens[i] != ">") || (entry.Kind == "ccn" && (tokens[i] != "=" || entry.Data.Length != 3)))
                {
                    return null;
                }
                entry.Op = tokens[i++];
                if (entry.Kind == "ccn")
                {
                    entry.Frames.Add(new KeyValuePair<int, byte[]>(-1, Bytes(tokens, ref i)));
                    return entry;
                }
                while (i < tokens.Count)
                {
                    int frameId = int.Parse(tokens[i++], NumberStyles.HexNumber);
                    entry.Frames.Add(new KeyValuePair<int, byte[]>(frameId, Bytes(tokens, ref i)));
                    if (i < tokens.Count && tokens[i] == ";" && entry.Op == "=")
                    {
                        i++;
                    }
                    else if (i < tokens.Count)
                    {
                        return null;
                    }
                }
                return entry.Frames.Count > 0 ? entry : null;
            }
            catch (FormatException)
            {
                return null;
            }
            catch (OverflowException)
            {
                return null;
            }
        }

        /// <summary>
        /// The bytes of the tokens from index up to the next '=', '>' or ';'.
        /// </summary>
        private static byte[] Bytes(List<string> tokens, ref int index)
        {
            List<byte> bytes = new List<byte>();
            for (; index < tokens.Count && tokens[index] != "=" && tokens[index] != ">" && tokens[index] != ";"; index++)
            {
                string token = tokens[index];
                int star = token.IndexOf('*');
                if (token.StartsWith("\""))
                {
                    bytes.AddRange(Encoding.ASCII.GetBytes(token.Substring(1, token.Length - 2)));
                }
                else if (star > 0)
                {
                    byte value = byte.Parse(token.Substring(star + 1), NumberStyles.HexNumber);
                    for (int n = int.Parse(token.Substring(0, star)); n > 0; n--)
                    {
                        bytes.Add(value);
                    }
                }
                else
                {
                    bytes.Add(byte.Parse(token, NumberStyles.HexNumber));
                }
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// The words of a line: a quoted text is one word, '=', '>' and ';' are words of their own,
        /// and a '#' outside a text ends the line.
        /// </summary>
        private static List<string> Tokens(string line)
        {
            List<string> tokens = new List<string>();
            StringBuilder word = new StringBuilder();
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"')
                {
                    int end = line.IndexOf('"', i + 1);
                    if (end < 0)
                    {
                        end = line.Length;
                    }
                    tokens.Add("\"" + line.Substring(i + 1, end - i - 1) + "\"");
                    i = end;
                }
                else if (c == '#')
                {
                    break;
                }
                else if (char.IsWhiteSpace(c) || c == '=' || c == '>' || c == ';')
                {
                    if (word.Length > 0)
                    {
                        tokens.Add(word.ToString());
                        word.Length = 0;
                    }
                    if (!char.IsWhiteSpace(c))
                    {
                        tokens.Add(c.ToString());
                    }
                }
                else
                {
                    word.Append(c);
                }
            }
            if (word.Length > 0)
            {
                tokens.Add(word.ToString());
            }
            return tokens;
        }

        private static string Format(Entry entry)
        {
            StringBuilder line = new StringBuilder(entry.Kind + " " + entry.Id.ToString("X2") + " " + FormatBytes(entry.Data) + " " + entry.Op);
            for (int f = 0; f < entry.Frames.Count; f++)
            {
                line.Append(f > 0 ? " ;" : "");
                if (entry.Frames[f].Key >= 0)
                {
                    line.Append(" " + entry.Frames[f].Key.ToString("X"));
                }
                line.Append(" " + FormatBytes(entry.Frames[f].Value));
            }
            return line.ToString().TrimEnd();
        }

        /// <summary>
        /// Bytes as the file writes them: runs of three or more printable characters as "text"
        /// (unless one byte repeats as long), runs of four or more of one byte as N*XX, the others
        /// as hex pairs.
        /// </summary>
        private static string FormatBytes(byte[] data)
        {
            List<string> words = new List<string>();
            int i = 0;
            while (i < data.Length)
            {
                int same = i;
                while (same < data.Length && data[same] == data[i])
                {
                    same++;
                }
                int text = i;
                while (text < data.Length && data[text] >= 0x20 && data[text] < 0x7F && data[text] != '"' && data[text] != '#')
                {
                    text++;
                }
                if (text - i >= 3 && text > same)
                {
                    words.Add("\"" + Encoding.ASCII.GetString(data, i, text - i) + "\"");
                    i = text;
                }
                else if (same - i >= 4)
                {
                    words.Add((same - i) + "*" + data[i].ToString("X2"));
                    i = same;
                }
                else
                {
                    words.Add(data[i].ToString("X2"));
                    i++;
                }
            }
            return string.Join(" ", words.ToArray());
        }
    }
}
