/*
 * Declares a hook that performs the show-list click for a given NoteLetterGuideButtonEdit.
 */
namespace MelriRel.DataControls
{
    public interface INoteLetterGuideButtonEditShowList
    {
        void PerformShowListClick(NoteLetterGuideButtonEdit be);
    }
}
