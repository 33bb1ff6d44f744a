// Stand-in for the DifferenceEngine library, written from Difference.cs's calls: the lists of
// text lines or bytes to compare, and the engine, which hands the comparison on to DiffPlex and
// reports it as spans (unchanged, replaced, deleted from the source, added to the destination).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DiffPlex;
using DiffPlex.Model;

namespace DifferenceEngine
{
    public interface IDiffList
    {
        int Count();
        IComparable GetByIndex(int index);
    }

    public class TextLine : IComparable
    {
        public string Line;

        public TextLine(string line)
        {
            Line = line;
        }

        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(Line, ((TextLine)obj).Line);
        }
    }

    /// <summary>
    /// The lines of a text file, read in the given encoding, tabs turned into spaces.
    /// </summary>
    public class DiffList_TextFile : IDiffList
    {
        private readonly List<TextLine> lines = new List<TextLine>();

        public DiffList_TextFile(string fileName, Encoding encoding, int tabSize)
        {
            foreach (string line in File.ReadAllLines(fileName, encoding))
            {
                StringBuilder sb = new StringBuilder();
                foreach (char c in line)
                {
                    if (c == '\t') sb.Append(' ', tabSize - sb.Length % Math.Max(1, tabSize));
                    else sb.Append(c);
                }
                lines.Add(new TextLine(sb.ToString()));
            }
        }

        public int Count()
        {
            return lines.Count;
        }

        public IComparable GetByIndex(int index)
        {
            return lines[index];
        }
    }

    public class DiffList_BinaryFile : IDiffList
    {
        private readonly byte[] bytes;

        public DiffList_BinaryFile(string fileName)
        {
            bytes = File.ReadAllBytes(fileName);
        }

        public int Count()
        {
            return bytes.Length;
        }

        public IComparable GetByIndex(int index)
        {
            return bytes[index];
        }
    }

    public enum DiffEngineLevel
    {
        FastImperfect,
        Medium,
        SlowPerfect
    }

    public enum DiffResultSpanStatus
    {
        NoChange,
        Replace,
        DeleteSource,
        AddDestination
    }

    public class DiffResultSpan
    {
        public DiffResultSpan(DiffResultSpanStatus status, int destIndex, int sourceIndex, int length)
        {
            Status = status;
            DestIndex = destIndex;
            SourceIndex = sourceIndex;
            Length = length;
        }

        public DiffResultSpanStatus Status { get; private set; }
        public int DestIndex { get; private set; }
        public int SourceIndex { get; private set; }
        public int Length { get; private set; }
    }

    public class DiffEngine
    {
        private readonly ArrayList report = new ArrayList();

        /// <summary>
        /// Compares the lists (DiffPlex always finds a shortest edit, whatever the level).
        /// </summary>
        public double ProcessDiff(IDiffList source, IDiffList dest, DiffEngineLevel level)
        {
            DateTime start = DateTime.Now;
            string[] a = Keys(source), b = Keys(dest);
            DiffResult result = Differ.Instance.CreateCustomDiffs("a", "b", false, delegate(string s) { return s == "a" ? a : b; });
            report.Clear();
            int posA = 0, posB = 0;
            foreach (DiffBlock block in result.DiffBlocks)
            {
                Add(DiffResultSpanStatus.NoChange, posB, posA, block.DeleteStartA - posA);
                // Lines taken out and put in at one place pair up as replaced, as many as both sides have.
                int replaced = Math.Min(block.DeleteCountA, block.InsertCountB);
                Add(DiffResultSpanStatus.Replace, block.InsertStartB, block.DeleteStartA, replaced);
                Add(DiffResultSpanStatus.DeleteSource, block.InsertStartB + replaced, block.DeleteStartA + replaced, block.DeleteCountA - replaced);
                Add(DiffResultSpanStatus.AddDestination, block.InsertStartB + replaced, block.DeleteStartA + block.DeleteCountA, block.InsertCountB - replaced);
                posA = block.DeleteStartA + block.DeleteCountA;
                posB = block.InsertStartB + block.InsertCountB;
            }
            Add(DiffResultSpanStatus.NoChange, posB, posA, a.Length - posA);
            return (DateTime.Now - start).TotalSeconds;
        }

        public ArrayList DiffReport()
        {
            return report;
        }

        private void Add(DiffResultSpanStatus status, int destIndex, int sourceIndex, int length)
        {
            if (length > 0) report.Add(new DiffResultSpan(status, destIndex, sourceIndex, length));
        }

        private static string[] Keys(IDiffList list)
        {
            string[] keys = new string[list.Count()];
            for (int i = 0; i < keys.Length; i++)
            {
                IComparable item = list.GetByIndex(i);
                keys[i] = (item is TextLine) ? ((TextLine)item).Line : item.ToString();
            }
            return keys;
        }
    }
}
