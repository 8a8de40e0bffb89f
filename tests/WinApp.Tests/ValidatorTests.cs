/*
 * Exercises expression validators through a private Patient entity. Its static constructor
 * registers rules, each keyed by a property expression, into one shared collection. Validate
 * passes the entity and a list of already handled validators to
 * ExpressionValidatorResultCollection.Validate. The tests check per-expression error counts, the
 * merged model state and its exception, and that a validator passed in as handled is skipped.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using WinApp.DataHelpers;
using WinApp.Exceptions;
using WinApp.ExpressionValidators;
using Xunit;

namespace WinApp.Tests
{
    public class ValidatorTests
    {
        private class Patient : IGenericExpressionValidatorEntity<Patient>
        {
            /// <summary>
            /// Static, so every Patient shares one collection and the rules are registered once, in
            /// the static constructor.
            /// </summary>
            private static readonly ExpressionValidatorCollection s_validators = new ExpressionValidatorCollection();

            static Patient()
            {
                s_validators.AddValidator<Patient>(x => x.Name, (e, ms) =>
                {
                    if (e.Name.IsBlank())
                        ms.AddModelError("Name", new BlankRequiredFieldException("Name"));
                });
                // A second rule on Name. The first test expects both Name rules to end up in one
                // validator, so two properties give two results.
                s_validators.AddValidator<Patient>(p => p.Name, (e, ms) => ms.AddAll(Validator.ValidateLength(e.Name, "Name", 5)));
                s_validators.AddValidator<Patient>(x => x.SSN, (e, ms) =>
                {
                    // A blank SSN passes. A non-blank one must be exactly 9 characters long, so
                    // "123" fails.
                    if (!e.SSN.IsBlank() && e.SSN.Length != 9)
                        ms.AddModelError("SSN", new NotExactLenghException(9, "SSN"));
                });
            }

            public string Name { get; set; }

            public string SSN { get; set; }

            public ExpressionValidatorCollection GetExpressionValidators() => s_validators;

            public ExpressionValidatorResultCollection Validate(IList<IExpressionValidator> handledValidators) =>
                ExpressionValidatorResultCollection.Validate(this, handledValidators);
        }

        /// <summary>
        /// Built with parameter y while the rules use x and p; the lookups still find the Name
        /// results.
        /// </summary>
        private static readonly Expression<System.Func<Patient, object>> NameExpression = y => y.Name;

        [Fact]
        public void ExpressionValidators_ReportErrorsPerExpression()
        {
            // Worked case: Name " " is blank and gives one BlankRequiredFieldException, and SSN
            // "123" gives one NotExactLenghException. A total of 2 means the length rule adds
            // nothing for a one-character name.
            var results = new Patient { Name = " ", SSN = "123" }.Validate(new List<IExpressionValidator>());

            // The two Name rules were joined into one validator.
            Assert.Equal(2, results.Count);
            Assert.Equal(1, results.GetErrorCount<BlankRequiredFieldException>(NameExpression));
            // The first result is expected to be the Name result, flagged RequiredField by its
            // blank error.
            Assert.True(results[0].RequiredField);
            Assert.Equal(2, results.ModelState.ErrorCount);
            Assert.Throws<ValidationException>(() => results.ModelState.ThrowException());
        }

        [Fact]
        public void ExpressionValidators_SkipHandledAndPassValidEntities()
        {
            // The 15-character Name breaks the length limit of 5 but is not blank, so it gives one
            // error and no blank error. The 9-character SSN passes.
            var patient = new Patient { Name = "Too long a name", SSN = "123456789" };
            var first = patient.Validate(new List<IExpressionValidator>());
            Assert.Equal(1, first.GetErrorCount(NameExpression));
            Assert.Equal(0, first.GetErrorCount<BlankRequiredFieldException>(NameExpression));

            // Marking the Name validator as handled leaves only the SSN validator, which is valid.
            var handled = new List<IExpressionValidator> { first[0].Validator };
            var second = patient.Validate(handled);
            Assert.Single(second);
            Assert.True(second.ModelState.IsValid);
        }
    }
}
