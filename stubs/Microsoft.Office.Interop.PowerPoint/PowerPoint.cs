// Stand-in for the PowerPoint interop assembly, which no package registry serves. PowerPoint is a
// host program and is not rebuilt: these are plain types with only the members CamShow's
// PPTManager calls, so the program builds. Without PowerPoint, uc_PPT.JudgePPT finds none and the
// program shows its own "install Office" tip. With PowerPoint present (the Office 2010 or 2013
// keys JudgePPT reads), nothing implements these types, so casting the COM object to Application
// fails and the program shows its tip asking to close other PPTs.
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Application
    {
        Presentations Presentations { get; }

        void Quit();
    }

    public interface Presentations
    {
        Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
    }

    public interface Presentation
    {
        Slides Slides { get; }

        void Close();
    }

    public interface Slides : IEnumerable
    {
        int Count { get; }
    }

    public interface Slide
    {
        void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight);
    }
}
