/*
 * Saves and reads notes and letters, which share the Note entity and differ by IsNote. A single
 * save loads or creates an entity, maps the incoming note onto it and passes it to NoteDAO to
 * update or add. A batch save works in one context: it queues note codes, finds or creates each
 * note's type against a cached list, replaces codes that are taken, queues every note as a new row
 * and submits once at the end.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.DataHelpers;
using WinApp.Objects;
using WinApp.UICommon;
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Enums;
using MelriRel.BussinessManager.Configuration;
using WinApp.DataAccess.Tooler;

namespace MelriRel.BussinessManager.Guides
{
    public static class NoteMgr
    {
        public static Note GetSingle(IDataContextWrapper dc, int id)
        {
            return NoteDAO.GetSingle(dc, id);
        }

        public static List<Note> GetListByIDs(DataContextWrapper dc, int[] IDs)
        {
            return NoteDAO.GetList(dc, IDs);
        }

        /// <summary>
        /// Returns only ID, Name and Code in an IDNameCodeEntity, or null when no note has this
        /// code and IsNote value.
        /// </summary>
        public static IDNameCodeEntity GetSlimSingleByCode(IDataContextWrapper dc, string code, bool isNote)
        {
            return dc.Notes.Where(x => x.Code == code && x.IsNote == isNote)
                .Select(x => new IDNameCodeEntity
                {
                    ID = x.ID,
                    Name = x.Name,
                    Code = x.Code
                }).FirstOrDefault();
        }

        public static Note GetSingleByCode(IDataContextWrapper dc, string code, bool isNote)
        {
            return NoteDAO.GetSingleByCode(dc, code, isNote);
        }

        public static Note GetSingleForCopy(int id)
        {
            return NoteDAO.GetSingleForCopy(id);
        }

        /// <summary>
        /// A positive ID loads the stored note and overwrites it by mapping; otherwise a fresh Note
        /// is mapped and added. The ID is read from entity after the DAO call.
        /// </summary>
        public static int SaveOrUpdate(Note note, bool isCopy)
        {
            var entity = new Note();
            var dc = L.Get<IDataContextWrapperFactory>().Create(true);

            if (note.ID > 0)
            {
                entity = NoteDAO.GetSingle(dc, note.ID);
            }

            note.Map(entity, dc, false);

            if (note.ID > 0)
            {
                NoteDAO.Update(dc, entity);
            }
            else
            {
                NoteDAO.Add(dc, entity, isCopy);
            }

            return entity.ID;
        }

        /// <summary>
        /// Nothing happens for a null or empty list. The first note alone decides which type list
        /// is cached, through its IsNote, and whose NoteCodes are saved.
        /// </summary>
        public static void SaveOrUpdate(List<Note> notes)
        {
            if (notes == null || notes.Count == 0)
            {
                return;
            }
            var dc = L.Get<IDataContextWrapperFactory>().Create(true);

            var noteTypes =
                NoteLetterTypeMgr.GetList(dc, notes[0].IsNote).ToList();

            SaveOrUpdateNoteCode(notes[0], dc);

            foreach (var item in notes)
            {
                var newEntity = new Note();
                // Each item is mapped onto a new entity, and its ID is reset below, so every item
                // is inserted as a new row even if it arrived with an ID.
                item.Map(newEntity, dc, true);

                int noteTypeID = SaveOrUpdateNoteType(item, noteTypes);

                // When the resolved ID differs from the note's TypeID, the note's type object
                // takes that ID and joins the cache, so later notes with the same name and flag
                // reuse it instead of adding it again.
                if (noteTypeID != item.TypeID)
                {
                    item.TypeName.ID = noteTypeID;
                    noteTypes.Add(item.TypeName);
                }

                newEntity.TypeID = noteTypeID;

                // If the code is already stored for this kind, a new code is drawn from the Note
                // or Letter sequence.
                if (GetSingleByCode(dc, item.Code, item.IsNote) != null)
                {
                    newEntity.Code = CodeGenerator.Generate((IGetSequenceNumber)dc,
                                item.IsNote ? SequenceNumberType.Note.ToString() : SequenceNumberType.Letter.ToString());
                }
                newEntity.ID = 0;

                dc.InsertOnSubmit(newEntity);
            }

            // This single submit writes the queued note codes and notes together.
            dc.SubmitChanges();
        }

        /// <summary>
        /// Queues a copy of each code unless a stored code with the same Keys has the same
        /// Description and Expression. A new key or changed text queues an insert.
        /// </summary>
        private static void SaveOrUpdateNoteCode(Note note, IDataContextWrapper dc)
        {
            if (note.NoteCodes == null)
            {
                return;
            }
            foreach (var item in note.NoteCodes)
            {
                var entity = item.Copy(dc); //it will guarantee correct mapping of poco object type
                entity.Keys = item.Keys; //it will guarantee there is no override by Copy

                var dbItem = NoteCodeMgr.GetSingleByKey(item.Keys);
                if (dbItem == null || (entity.Description != dbItem.Description)
                    || (entity.Expression != dbItem.Expression))
                {
                    dc.InsertOnSubmit(entity);
                }
            }
        }

        /// <summary>
        /// With no TypeName, the note's own TypeID is returned. Otherwise a cached type with the
        /// same name and IsNote gives its ID, and a type with no match is added through
        /// NoteLetterTypeDAO in a separate context and the result of Add is returned.
        /// </summary>
        private static int SaveOrUpdateNoteType(Note note, List<NoteLetterType> noteLetterTypes)
        {
            var noteDc = new DataContextWrapper(true);
            if (note.TypeName == null)
            {
                return note.TypeID;
            }

            var letterType = new NoteLetterType();
            note.TypeName.Map(letterType, noteDc);

            var existingType =
                noteLetterTypes.FirstOrDefault(
                    p => p.Name == note.TypeName.Name && p.IsNote == note.TypeName.IsNote);
            if (existingType == null)
            {
                return NoteLetterTypeDAO.Add(noteDc, letterType);
            }

            return existingType.ID;
        }

        public static void Delete(int id)
        {
            NoteDAO.Delete(id);
        }
    }
}
