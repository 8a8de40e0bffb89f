// The note engine's members of the note and chief-complaint entities: the note's RTF (stored compressed) and the
// signing choices a save carries, the HPI an HPI row names and the review-of-systems tab of a review.
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO;
using System.IO.Compression;
using System.Text;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    public partial class PatientNote : ICreateDateEntity
    {
        private string _unCompressedNotes;

        // The note's RTF, GZip-compressed UTF-8.
        [Column(UpdateCheck = UpdateCheck.Never)]
        public Binary Notes { get; set; }

        public string UnCompressedNotes
        {
            get
            {
                if (_unCompressedNotes == null && Notes != null && Notes.Length > 0)
                {
                    using (var input = new GZipStream(new MemoryStream(Notes.ToArray()), CompressionMode.Decompress))
                    using (var reader = new StreamReader(input, Encoding.UTF8))
                        _unCompressedNotes = reader.ReadToEnd();
                }
                return _unCompressedNotes;
            }
            set { _unCompressedNotes = value; }
        }

        // Writes UnCompressedNotes into Notes.
        public void ForceCompressNotes()
        {
            var text = UnCompressedNotes;
            if (text == null)
            {
                Notes = null;
                return;
            }
            var output = new MemoryStream();
            using (var gzip = new GZipStream(output, CompressionMode.Compress, true))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                gzip.Write(bytes, 0, bytes.Length);
            }
            Notes = new Binary(output.ToArray());
        }

        // Who signs and cosigns the note on this save; recorded as its signature, not on the note row.
        public int? SignProviderID { get; set; }

        public int? CosignProviderID { get; set; }

        public bool IsCosignRequired { get; set; }
    }

    public partial class PatientChiefComplaintHPI
    {
        private EntityRef<HPI> _HPI;

        [Association(Name = "HPI_PatientChiefComplaintHPI_HPIID", Storage = "_HPI", ThisKey = "HPIID", OtherKey = "ID", IsForeignKey = true)]
        public HPI HPI
        {
            get { return _HPI.Entity; }
            set
            {
                _HPI.Entity = value;
                if (value != null)
                    HPIID = value.ID;
            }
        }
    }

    public partial class PatientChiefComplaintReview
    {
        // The review-of-systems tab (ReviewSystemType) the answer was given on.
        [Column]
        public int TabTypeID { get; set; }
    }
}
