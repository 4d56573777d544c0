/*
 * Stores a set of section numbers for membership tests and counting.
 */
using System.Collections.Generic;

public class SectionList
{
    public HashSet<int> sections;

    /// <summary>
    /// Duplicates collapse in the set, so [1, 1, 2] gives a count of 2; a null list throws on
    /// Count.
    /// </summary>
    public SectionList(List<int> sectionArray)
    {
        sections = new HashSet<int>();
        for (int i = 0; i < sectionArray.Count; i++)
        {
            sections.Add(sectionArray[i]);
        }
    }

    public bool containsSection(int section)
    {
        return sections.Contains(section);
    }

    public int count()
    {
        return sections.Count;
    }
}
