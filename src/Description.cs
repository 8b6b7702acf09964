/*
 * Collects text entries with priorities and joins them in ascending priority order, so main text
 * (priority 0) comes before extras (int.MaxValue).
 */
using UnityEngine;


using System;
using System.Collections.Generic;
using System.Linq;

public class Description
{
    struct Entry
    {
        public string Text;
        public int Priority;
    }

    private List<Entry> entries;
    
    private List<Entry> Entries
    {
        get
        {
            if (entries == null)
                entries = new List<Entry>();
            return entries;
        }
    }

    public void AddMain(string text)
    {
        AddText(text, 0);
    }

    public void AddExtra(string text)
    {
        AddText(text, int.MaxValue);
    }

    public void AddText(string text, int priority)
    {
        Entries.Add(new Entry { Text = text, Priority = priority });
    }

    public string GetText(bool forceNewline = false)
    {
        var result = String.Empty;
        // OrderBy is a stable sort, so entries of equal priority keep the order in which they were
        // added.
        foreach (var entry in Entries.OrderBy(e => e.Priority))
        {
            result += entry.Text;
            // With forceNewline, a newline follows each entry unless the text built so far already
            // ends in one.
            if (!(result.EndsWith("\n")) && forceNewline)
                result += "\n";
        }
        return result;
    }
}
