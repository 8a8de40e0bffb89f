/*
 * Callers get an instance only through CreateEnglishService, which returns a private subclass
 * whose Culture is English and whose four word tests and conversions each delegate to one
 * EnglishPluralizationService.
 */
using System.Globalization;
using System.Data.Entity.Infrastructure.Pluralization;

namespace WinApp.PluralizationServices
{
    // English pluralization handed on to Entity Framework's English service.
    public abstract class PluralizationService
    {
        public CultureInfo Culture { get; protected set; }

        public static PluralizationService CreateEnglishService()
        {
            return new EnglishService();
        }

        public abstract bool IsPlural(string word);

        public abstract bool IsSingular(string word);

        public abstract string Pluralize(string word);

        public abstract string Singularize(string word);

        private sealed class EnglishService : PluralizationService
        {
            private readonly EnglishPluralizationService _service = new EnglishPluralizationService();

            public EnglishService()
            {
                Culture = new CultureInfo("en");
            }

            /// <summary>
            /// A word counts as plural only when pluralizing leaves it unchanged and singularizing
            /// changes it, so a word unchanged both ways is singular here and not plural.
            /// </summary>
            public override bool IsPlural(string word) => _service.Pluralize(word) == word && _service.Singularize(word) != word;

            /// <summary>
            /// Unlike IsPlural, this checks only that singularizing leaves the word unchanged.
            /// </summary>
            public override bool IsSingular(string word) => _service.Singularize(word) == word;

            public override string Pluralize(string word) => _service.Pluralize(word);

            public override string Singularize(string word) => _service.Singularize(word);
        }
    }
}
