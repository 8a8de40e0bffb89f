// Works out how a family member recorded on a linked patient is related to the original patient, over the chain of linked patients.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.ListData
{
    public class RelationshipCalculator
    {
        // A relation as kinship steps from the ego: up to the common ancestor, then down to the relative; Male null when the name has no sex.
        private struct Kin
        {
            public int Up, Down;
            public bool? Male;
            public Kin(int up, int down, bool? male = null) { Up = up; Down = down; Male = male; }
        }

        private static readonly Dictionary<string, Kin> Kins = new Dictionary<string, Kin>
        {
            { "FTH", new Kin(1, 0, true) }, { "MTH", new Kin(1, 0, false) }, { "BRO", new Kin(1, 1, true) }, { "SIS", new Kin(1, 1, false) },
            { "SON", new Kin(0, 1, true) }, { "DAU", new Kin(0, 1, false) }, { "GRFTH", new Kin(2, 0, true) }, { "GRMTH", new Kin(2, 0, false) },
            { "UNCLE", new Kin(2, 1, true) }, { "AUNT", new Kin(2, 1, false) }, { "COUSN", new Kin(2, 2) },
        };

        private readonly int _originalPatientID;
        private readonly Dictionary<int, int?> _relationships;
        // Each linked patient's kinship to the original patient; null when a link on the way has no known relation.
        private readonly Dictionary<int, Kin?> _patients = new Dictionary<int, Kin?>();

        public RelationshipCalculator(IDataContextWrapper dc, int originalPatientID, IList<SlimPatientFamilyMember> members)
        {
            _originalPatientID = originalPatientID;
            var ids = members.Select(x => x.ID).Distinct().ToList();
            _relationships = dc.PatientFamilyMembers.Where(x => ids.Contains(x.ID)).Select(x => new { x.ID, x.RelationshipID }).ToList()
                .ToDictionary(x => x.ID, x => x.RelationshipID);
            foreach (var m in members.Where(m => m.RelationshipID.HasValue))
                _relationships[m.ID] = m.RelationshipID;

            // Breadth first from the original patient over the links, both ways: "B is A's R" leads from A to B, and back from B to A as R reversed.
            _patients[originalPatientID] = new Kin(0, 0);
            var pending = new Queue<int>();
            pending.Enqueue(originalPatientID);
            while (pending.Count > 0)
            {
                int current = pending.Dequeue();
                Kin? from = _patients[current];
                foreach (var m in members.Where(m => m.ReferencedPatientID.HasValue && (m.PatientID == current || m.ReferencedPatientID == current)))
                {
                    bool forward = m.PatientID == current;
                    int next = forward ? m.ReferencedPatientID.Value : m.PatientID;
                    if (_patients.ContainsKey(next))
                        continue;
                    Kin? step = ToKin(_relationships[m.ID]);
                    if (step.HasValue && !forward)
                        step = new Kin(step.Value.Down, step.Value.Up);
                    _patients[next] = from.HasValue && step.HasValue ? Combine(from.Value, step.Value) : (Kin?)null;
                    pending.Enqueue(next);
                }
            }
        }

        // The member's relationship to the original patient (a FamilyRelationshipsInCode ID); null for no relationship or for the original patient himself.
        public int? Calculate(SlimPatientFamilyMember member)
        {
            int? stored;
            _relationships.TryGetValue(member.ID, out stored);
            if (!stored.HasValue)
                stored = member.RelationshipID;
            if (!stored.HasValue || member.ReferencedPatientID == _originalPatientID)
                return null;
            Kin? owner;
            Kin? kin = ToKin(stored);
            if (!_patients.TryGetValue(member.PatientID, out owner) || !owner.HasValue || !kin.HasValue)
                return IDOf("FAMMEMB");
            Kin result = Combine(owner.Value, kin.Value);
            result.Male = kin.Value.Male;
            var code = Kins.Where(x => x.Value.Up == result.Up && x.Value.Down == result.Down && x.Value.Male == result.Male).Select(x => x.Key).FirstOrDefault();
            return IDOf(code ?? "FAMMEMB");
        }

        // Ego reaches A by (Up, Down), A reaches B by its own steps: going down and then up again cancels out.
        private static Kin Combine(Kin toA, Kin aToB)
        {
            return aToB.Up <= toA.Down
                ? new Kin(toA.Up, toA.Down - aToB.Up + aToB.Down)
                : new Kin(toA.Up + aToB.Up - toA.Down, aToB.Down);
        }

        private static Kin? ToKin(int? relationshipID)
        {
            var code = ConstantList.FamilyRelationshipsInCode.FirstOrDefault(x => x.ID == relationshipID)?.Code;
            Kin kin;
            return code != null && Kins.TryGetValue(code, out kin) ? kin : (Kin?)null;
        }

        private static int? IDOf(string code)
        {
            return ConstantList.FamilyRelationshipsInCode.FirstOrDefault(x => x.Code == code)?.ID;
        }
    }
}
