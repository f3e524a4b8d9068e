/*
 * Expands a text pattern into every combination of its choices. A pattern holds variable symbols
 * such as [[a|b|"c d"]], whose members are alternatives, and reference symbols such as [[\0]] or
 * [[\0|x|y]], which follow the member chosen for the variable at that zero-based position.
 * Initialize parses the pattern into member lists and one replacing regex per symbol. Generate
 * asks Assemble for a table of member indices, one row per output and one column per variable, and
 * substitutes each row into the pattern. Initialize must run before Generate and the instance
 * getters; Purge drops the output and Reset clears everything, while the static helpers work on a
 * pattern without building state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace TextGenerator {
	public class Permutator {
		/// <summary>
		/// Each public symbol string has a private regex-safe twin with its metacharacters escaped,
		/// and only the twins are used to build the expressions below.
		/// </summary>
		public const string SYMBOL_DELIMITER_PREFIX = @"[[";			                        // "[["
		private const string SYMBOL_DELIMITER_PREFIX_REGEXSAFE = @"\[\[";		                // @"\[\["
		public const string SYMBOL_DELIMITER_SUFFIX = "]]";			                            // "]]"
		private const string SYMBOL_DELIMITER_SUFFIX_REGEXSAFE = @"\]\]";		                // @"\]\]"
		public const string TOKEN_DIVISOR = @"|";					                            // "|"
		private const string TOKEN_DIVISOR_REGEXSAFE = @"\|";		                            // @"\|"
		public const string REFERENCE_IDENTIFIER_PREFIX = @"\";			                        // @"\"
		private const string REFERENCE_IDENTIFIER_PREFIX_REGEXSAFE = @"\\";	                    // @"\\"
		public const string QUOTATION_MARK = @"""";				                                // "\""
		private const string QUOTATION_MARK_REGEXSAFE = @"\""";				                    // @"\"""
		public const string BACKSLASH = @"\";					                                // @"\"
		private const string BACKSLASH_REGEXSAFE = @"\\";			                            // @"\\"

		/// <summary>
		/// Matches a whole symbol of either kind, delimiters included: a word, a quoted member,
		/// words or quoted members joined by pipes, or a backslash with digits and optional
		/// pipe-led members. Quoted members may not span lines, and a backslash escapes the
		/// character after it. GetIndices uses it to locate symbols.
		/// </summary>
		private static readonly Regex RegexFindSymbols =
			new Regex(
				SYMBOL_DELIMITER_PREFIX_REGEXSAFE +
				@"(?:" +
				@"\w+|" +
				QUOTATION_MARK_REGEXSAFE + @"(?:[^""\\\r\n]|\\{1,}.)+" + QUOTATION_MARK_REGEXSAFE + @"|" +
				@"(?:" +
				@"\w+" + TOKEN_DIVISOR_REGEXSAFE + @"|" +
				QUOTATION_MARK_REGEXSAFE + @"(?:[^""\\\r\n]|\\{1,}.)+" + QUOTATION_MARK_REGEXSAFE + TOKEN_DIVISOR_REGEXSAFE +
				@")+" +
				@"(?:" +
				@"\w+|" +
				QUOTATION_MARK_REGEXSAFE + @"(?:[^""\\\r\n]|\\{1,}.)+" + QUOTATION_MARK_REGEXSAFE +
				@")|" +
				REFERENCE_IDENTIFIER_PREFIX_REGEXSAFE + @"\d+" +
				@"(?:" +
				TOKEN_DIVISOR_REGEXSAFE + @"\w+|" +
				TOKEN_DIVISOR_REGEXSAFE + QUOTATION_MARK_REGEXSAFE + @"(?:[^""\\\r\n]|\\{1,}.)+" + QUOTATION_MARK_REGEXSAFE +
				@")*" +
				@")" +
				SYMBOL_DELIMITER_SUFFIX_REGEXSAFE,
				RegexOptions.Compiled
			);

		/// <summary>
		/// Captures only the text between the delimiters of a variable symbol, such as a|b from
		/// [[a|b]]. A reference cannot match, because its text starts with a backslash, which
		/// neither a word nor a quote accepts. The order of its matches fixes each variable's
		/// zero-based number.
		/// </summary>
		private static readonly Regex RegexMatchVariables =
			new Regex(
				@"(?<=" + SYMBOL_DELIMITER_PREFIX_REGEXSAFE + @")" + // Lookbehind "[["
				@"(?:" + 
				@"\w+|" + 
				QUOTATION_MARK_REGEXSAFE + @"(?:[^""\\\r\n]|\\{1,}.)+" + QUOTATION_MARK_REGEXSAFE + @"|" + 
				@"(?:" + 
				@"\w+" + TOKEN_DIVISOR_REGEXSAFE + @"|" + 
				QUOTATION_MARK_REGEXSAFE + @"(?:[^""\\\r\n]|\\{1,}.)+" + QUOTATION_MARK_REGEXSAFE + TOKEN_DIVISOR_REGEXSAFE +
				@")+" + 
				@"(?:" + 
				@"\w+|" + 
				QUOTATION_MARK_REGEXSAFE + @"(?:[^""\\\r\n]|\\{1,}.)+" + QUOTATION_MARK_REGEXSAFE + 
				@")" + 
				@")" + // End (?:
				@"(?=" + SYMBOL_DELIMITER_SUFFIX_REGEXSAFE + @")", // Lookahead "]]"
				RegexOptions.Compiled
			);

		/// <summary>
		/// Captures a reference's text without the leading [[\ and trailing ]], for example 0|x|y
		/// from [[\0|x|y]]; the first group holds the identifier.
		/// </summary>
		private static readonly Regex RegexMatchReferences =
			new Regex(
				@"(?<=" + SYMBOL_DELIMITER_PREFIX_REGEXSAFE + REFERENCE_IDENTIFIER_PREFIX_REGEXSAFE + @")" +	// Lookbehind "[[\"
				@"(\d+)" +
				@"(" +
				TOKEN_DIVISOR_REGEXSAFE + @"\w+|" +
				TOKEN_DIVISOR_REGEXSAFE + QUOTATION_MARK_REGEXSAFE + @"(?:[^""\\\r\n]|\\{1,}.)+" + QUOTATION_MARK_REGEXSAFE +
				@")*" +
				@"(?=" + SYMBOL_DELIMITER_SUFFIX_REGEXSAFE + @")", // Lookahead "]]"
				RegexOptions.Compiled
			);

		/// <summary>
		/// Used through Matches on a member list, it returns one match per member, because the
		/// single word and single quoted alternatives are tried first and the pipes between members
		/// are skipped. Inside quotes a pipe is allowed only right after an ordinary character, so
		/// "x|y" stays one member.
		/// </summary>
		private static readonly Regex RegexSplitTokenMembersByDivisor =
			new Regex(
				@"\w+|" +
				QUOTATION_MARK_REGEXSAFE + @"(?:[^|""\\\r\n]|[^|""\\\r\n]\|+|\\+.)+" + QUOTATION_MARK_REGEXSAFE + @"|" +
				@"(?:" +
				@"\w+\||" +
				QUOTATION_MARK_REGEXSAFE + @"(?:[^|""\\\r\n]|[^|""\\\r\n]\|+|\\+.)+" + QUOTATION_MARK_REGEXSAFE + @"\|" +
				@")+" +
				@"(?:" +
				@"\w+|" +
				QUOTATION_MARK_REGEXSAFE + @"(?:[^|""\\\r\n]|[^|""\\\r\n]\|+|\\+.)+" + QUOTATION_MARK_REGEXSAFE +
				@")",
				RegexOptions.Compiled
			);

		/// <summary>
		/// Takes the leading digits, 0 from 0|x|y.
		/// </summary>
		private static readonly Regex RegexSplitReferencesByIdentifier =
			new Regex(
				@"^\d+",
				RegexOptions.Compiled
			);

		/// <summary>
		/// Takes everything after the first digits and pipe, x|y from 0|x|y; for a bare 0 it finds
		/// nothing and Match yields an empty string.
		/// </summary>
		private static readonly Regex RegexSplitReferencesByMembers =
			new Regex(
				@"(?<=\d+" + TOKEN_DIVISOR_REGEXSAFE + @")" +
				@"(?:" +
				@"(?:[^""\\\r\n]|\\{1,}.)+|" +
				QUOTATION_MARK_REGEXSAFE + @"(?:[^""\\\r\n]|\\{1,}.)+" + QUOTATION_MARK_REGEXSAFE +
				@")+",
				RegexOptions.Compiled
			);

		/// <summary>
		/// Picks the text inside a pair of quotes, or else a word, for CleanMember to unescape.
		/// </summary>
		private static readonly Regex RegexCleanMember =
			new Regex(
				@"(?:" + 
				@"(?<=" + QUOTATION_MARK_REGEXSAFE + @")(?:[^|""\\\r\n]|[^|""\\\r\n]\|+|\\+.)+(?=" + QUOTATION_MARK_REGEXSAFE + @")|" +
				@"\w+" +
				@")",
				RegexOptions.Compiled
			);

		/// <summary>
		/// One shared instance, thrown by the not-initialized checks in this class.
		/// </summary>
		private readonly InvalidOperationException exInvalidOperation = new InvalidOperationException("Pattern not initiated.");

		private BackgroundWorker _worker;
		private DoWorkEventArgs _workerArguments;
		private bool _isInitialized = false;
		private bool _isGenerated = false;
		private bool _addNewLine;
		/// <summary>
		/// Doubles, so PercentageGenerated divides without integer truncation; numberToProcess is
		/// twice the permutation count.
		/// </summary>
		private double numberOfProcessed = 0;
		private double numberToProcess = 0;
		/// <summary>
		/// Last value sent to ReportProgress, so an unchanged percentage is not sent again.
		/// </summary>
		private int lastPercentageReported;
		private string _pattern = string.Empty;
		/// <summary>
		/// One member list per variable, in the order the variables appear.
		/// </summary>
		private List<string>[] _variables;
		private List<string> _permutations;
		private int _numberOfVariables = 0;
		private int _numberOfReferences = 0;
		private int _numberOfPermutations = 0;
		/// <summary>
		/// For each reference, the zero-based number of the variable it follows.
		/// </summary>
		private int[] referenceIdentities;
		/// <summary>
		/// For each reference, its own members; an empty list means the reference repeats the
		/// member chosen for its variable.
		/// </summary>
		private List<string>[] referenceMembers;
		/// <summary>
		/// Per symbol, a regex matching its full literal text with delimiters, built in Initialize.
		/// </summary>
		private Regex[] regexesReplacingVariables;
		private Regex[] regexesReplacingReferences;

		public Permutator(bool appendNewLine) {
            AppendNewLine = appendNewLine;
        }

		/// <summary>
		/// Without a worker no progress is reported and cancellation is never checked.
		/// </summary>
		public void Initialize(string pattern) {
			Initialize(null, null, pattern);
		}

		/// <summary>
		/// A non-null worker needs non-null workerEvents, because a pending cancellation sets their
		/// Cancel flag. Null or empty patterns throw here; a whitespace-only one throws in the
		/// Pattern setter.
		/// </summary>
		public void Initialize(BackgroundWorker worker, DoWorkEventArgs workerEvents, string pattern) {
			if (string.IsNullOrEmpty(pattern))
				throw new ArgumentNullException();

			Timer timerInitialize = new Timer();
			timerInitialize.Start();

			this.Pattern = pattern;
			this.Worker = worker;
			this.WorkerArguments = workerEvents;
			// Seeds the product of member counts; with no variables it stays 1 and Generate yields
			// the pattern once.
			this.NumberOfPermutations = 1;
			int numberOfVariables = CountVariables(this.Pattern);
			int numberOfReferences = CountReferences(this.Pattern);
			List<string>[] variables = new List<string>[numberOfVariables];
			List<string>[] referenceMembers = new List<string>[numberOfReferences];
			int[] referenceIdentity = new int[numberOfReferences];
			Regex[] regexesReplacingVariables = new Regex[numberOfVariables];
			Regex[] regexesReplacingReferences = new Regex[numberOfReferences];

			MatchCollection matchesVariables = RegexMatchVariables.Matches(this.Pattern);
			for (int i = 0; i < numberOfVariables; i++) {
				List<string> members = new List<string>();
				// Members pass through CleanMember, so quotes are dropped and escapes restored:
				// [[a|"b c"]] gives a and b c.
				MatchCollection matchesMembers = RegexSplitTokenMembersByDivisor.Matches(matchesVariables[i].Value);
				foreach (Match matchMember in matchesMembers) {
					members.Add(CleanMember(matchMember.Value));
				}
				variables[i] = members;
				// Regex.Escape makes the captured text literal, so pipes, quotes and backslashes
				// in it match themselves.
				regexesReplacingVariables[i] = new Regex(SYMBOL_DELIMITER_PREFIX_REGEXSAFE + Regex.Escape(matchesVariables[i].Value) + SYMBOL_DELIMITER_SUFFIX_REGEXSAFE);
				// With [[a|b]] and [[x|y|z]] the count becomes 1 * 2 * 3 = 6.
				this._numberOfPermutations *= members.Count;
			}

			MatchCollection matchesReferences = RegexMatchReferences.Matches(pattern);

			int i1;
			List<string> references;
			string identifier, referenceMembersString;
			int referenceIdentitie;
			MatchCollection matchesForReferenceMembers;

			for (i1 = 0; i1 < numberOfReferences; i1++) {
				references = new List<string>();
				identifier = RegexSplitReferencesByIdentifier.Match(matchesReferences[i1].Value).Value;
				referenceMembersString = RegexSplitReferencesByMembers.Match(matchesReferences[i1].Value).Value;
				// int.Parse throws OverflowException for an identifier beyond the int range.
				referenceIdentitie = int.Parse(identifier);

				matchesForReferenceMembers = RegexSplitTokenMembersByDivisor.Matches(referenceMembersString);

				// Identifiers are zero-based positions among the variables, so [[\2]] needs at
				// least three variables, and with no variables any reference throws.
				if (referenceIdentitie > variables.Length - 1)
					throw new ArgumentException("Invalid reference.");
				// Listed members pair with the variable's members by index, so [[a|b]] with
				// [[\0|1|2]] gives a 1 and b 2; a reference without members passes this check.
				if (matchesForReferenceMembers.Count != 0 && matchesForReferenceMembers.Count != variables[referenceIdentitie].Count)
					throw new ArgumentException("The specified pattern has an inconsistent conditional reference.");

				foreach (Match matchReferenceMember in matchesForReferenceMembers) {
					references.Add(CleanMember(matchReferenceMember.Value));
				}

				// Unlike the variable regexes, this one replaces every occurrence, so identical
				// references all take the same value.
				regexesReplacingReferences[i1] = new Regex(SYMBOL_DELIMITER_PREFIX_REGEXSAFE + REFERENCE_IDENTIFIER_PREFIX_REGEXSAFE + Regex.Escape(matchesReferences[i1].Value) + SYMBOL_DELIMITER_SUFFIX_REGEXSAFE);
				referenceIdentity[i1] = referenceIdentitie;
				referenceMembers[i1] = references;
			}

			// Assemble counts NumberOfPermutations - 1 steps and Generate NumberOfPermutations
			// steps, against twice the count.
			numberOfProcessed = 0;
			numberToProcess = _numberOfPermutations * 2d;
			this._numberOfVariables = numberOfVariables;
			this._numberOfReferences = numberOfReferences;
			this._variables = variables;
			this.referenceIdentities = referenceIdentity;
			this.referenceMembers = referenceMembers;
			this.regexesReplacingVariables = regexesReplacingVariables;
			this.regexesReplacingReferences = regexesReplacingReferences;
			// Arrays are built in locals and stored only after every reference passes its checks;
			// Pattern, the worker and the permutation count are written before those checks.
			_isInitialized = true;
			_isGenerated = false;
			timerInitialize.Stop();
		}
		
		public void Generate() {
			if (!_isInitialized)
				throw exInvalidOperation;

			List<string> permutations = new List<string>(NumberOfPermutations);
			// A run reports each percentage once, starting with the first.
			lastPercentageReported = -1;
			int[,] indexOfEachPermutation = Assemble();
			string permutation;

			Timer timerGenerate = new Timer();
			timerGenerate.Start();
			// A cancelled Assemble leaves CancellationPending set, so this loop stops at its first
			// row.
			for (int i = 0; i < indexOfEachPermutation.GetLength(0); i++) {
				if (Worker != null && Worker.CancellationPending) {
					WorkerArguments.Cancel = true;
					break;
				}
				else {
					// Replace each variable's own symbol, the first occurrence still left, so
					// identical variables each take their own member.
					permutation = Pattern;
					// Variables are replaced before references. Each reference reads the index
					// chosen for its variable in the same row, so both kinds of symbol stay in
					// step. Members go in through an evaluator, so a "$" in them stays as written.
					for (int i1 = 0; i1 < NumberOfVariables; i1++) {
						permutation = regexesReplacingVariables[i1].Replace(permutation, match => Variables[i1][indexOfEachPermutation[i, i1]], 1);
					}
					// Replace all references.
					for (int i1 = 0; i1 < NumberOfReferences; i1++) {
						if (referenceMembers[i1].Count == 0) {
							// With no own members the reference copies the member chosen for its
							// variable, so [[a|b]]=[[\0]] gives a=a and b=b.
							permutation = regexesReplacingReferences[i1].Replace(permutation, match => Variables[referenceIdentities[i1]][indexOfEachPermutation[i, referenceIdentities[i1]]]);
						}
						else {
							permutation = regexesReplacingReferences[i1].Replace(permutation, match => referenceMembers[i1][indexOfEachPermutation[i, referenceIdentities[i1]]]);
						}
					}
					// Add permutation.
					permutations.Add(AppendNewLine ? permutation + Environment.NewLine : permutation);
					// Report progress.
					if (Worker != null) {
						numberOfProcessed++;
						// Math.Round rounds ties to even: with 4 permutations the total is 8, and
						// the first step gives 12.5, reported as 12.
						if (PercentageGenerated != lastPercentageReported)
							Worker.ReportProgress(lastPercentageReported = PercentageGenerated);
					}
				}
			}
			timerGenerate.Stop();

			this._permutations = permutations;
			// Set after a cancellation too, in which case Permutations holds the rows built before
			// the stop.
			_isGenerated = true;
		}

		/// <summary>
		/// Builds the index table as a mixed-radix counter: column k counts through Variables[k],
		/// the last column changes fastest, and row 0 stays all zeros. With 2 and 3 members the
		/// rows are (0,0), (0,1), (0,2), (1,0), (1,1), (1,2).
		/// </summary>
		private int[,] Assemble() {
			if (!_isInitialized)
				throw exInvalidOperation;

			Timer timerAssemble = new Timer();
			timerAssemble.Start();

			int[,] indexOfEachPermutation = new int[NumberOfPermutations, NumberOfVariables];
			// Skip first permutation, start constructions at 1.
			for (int i = 1; i < NumberOfPermutations; i++) {
				// On cancellation the remaining rows stay all zeros; Generate then stops before
				// reading them.
				if (Worker != null && Worker.CancellationPending) {
					WorkerArguments.Cancel = true;
					break;
				}
				else {
					if (NumberOfVariables == 1) {
						// Algorithm doesn't work if there is only one variable.
						indexOfEachPermutation[i, 0] = i;
					}
					else {
						// Copy previous permutation.
						// We need to know what the last digits of the last number are.
						for (int i2 = NumberOfVariables - 1; i2 > 0; i2--) {
							// A column at its last member wraps to 0 and carries one into the
							// column to its left, which the loop checks next; the first column
							// that does not wrap ends the row by copying the columns left of it.
							// From (0,2) with 3 members in column 1, column 1 wraps and column 0
							// becomes 1, giving (1,0).
							if (indexOfEachPermutation[i - 1, i2] >= Variables[i2].Count - 1) {
								// Assemble last digit and next to last digit.
								indexOfEachPermutation[i, i2 - 1] = indexOfEachPermutation[i - 1, i2 - 1] + 1;
								indexOfEachPermutation[i, i2] = 0;
							}
							else {
								// Copy last permutation.
								indexOfEachPermutation[i, i2] = indexOfEachPermutation[i - 1, i2] + 1;
								// Copy all the digits from the last number except the last digit.
								for (int i1 = i2 - 1; i1 >= 0; i1--) {
									indexOfEachPermutation[i, i1] = indexOfEachPermutation[i - 1, i1];
								}
								break;
							}
						}
					}
					// Report progress.
					if (Worker != null) {
						// Assemble reports NumberOfPermutations - 1 steps and Generate reports
						// NumberOfPermutations steps. Both count against the same total, and a
						// step that leaves the percentage as it was reports nothing.
						numberOfProcessed++;
						if (PercentageGenerated != lastPercentageReported)
							Worker.ReportProgress(lastPercentageReported = PercentageGenerated);
					}
				}
			}
			timerAssemble.Stop();
			return indexOfEachPermutation;
		}

		/// <summary>
		/// Keeps the parsed pattern, so Generate can run again without Initialize.
		/// </summary>
		public void Purge() {
			_isGenerated = false;
			this._permutations = new List<string>();
			numberOfProcessed = 0;
		}

		/// <summary>
		/// Returns to the state before Initialize, and AppendNewLine is cleared too, even if the
		/// constructor set it.
		/// </summary>
		public void Reset() {
			this.Purge();
			this._addNewLine = false;
			this._isInitialized = false;
			this._numberOfVariables = 0;
			this._numberOfReferences = 0;
			this._numberOfPermutations = 0;
			this._pattern = string.Empty;
			this._variables = null;
			this.referenceIdentities = null;
			this.referenceMembers = null;
			this._worker = null;
			this._workerArguments = null;
			this.numberToProcess = 0;
			this.numberOfProcessed = 0;
			this.regexesReplacingVariables = null;
			this.regexesReplacingReferences = null;
		}

		private BackgroundWorker Worker {
			get { return _worker; }
			set { _worker = value; }
		}
		private DoWorkEventArgs WorkerArguments {
			get { return _workerArguments; }
			set { _workerArguments = value; }
		}

		/// <summary>
		/// Share of numberOfProcessed in numberToProcess as a whole percent; 0 before any step or
		/// when nothing is to be processed.
		/// </summary>
		private int PercentageGenerated {
			get {
				if (numberOfProcessed == 0 || numberToProcess == 0)
					return 0;
				return (int)System.Math.Round(100.0 * numberOfProcessed / numberToProcess);
			}
		}
		public bool IsInitialized { get { return _isInitialized; } }
		public bool IsGenerated { get { return _isGenerated; } }
		public bool AppendNewLine {
			get { return _addNewLine; }
			set { this._addNewLine = value; }
		}
		public string Pattern {
			get { return _pattern; }
			// Also rejects whitespace-only text, which the check in Initialize lets through.
			private set {
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException();
				if (string.IsNullOrEmpty(value.Trim()))
					throw new ArgumentNullException();

				_pattern = value;
			}
		}
		public List<string>[] Variables {
			get {
				if (_variables == null || !_isInitialized)
					throw exInvalidOperation;
				return _variables;
			}
		}
		/// <summary>
		/// After Purge this throws until Generate runs again, since Purge clears IsGenerated.
		/// </summary>
		public List<string> Permutations {
			get {
				if (!_isInitialized)
					throw exInvalidOperation;
				if (_permutations == null || !_isGenerated)
					throw new InvalidOperationException("Permutations not generated.");
				return _permutations;
			}
		}
		public int NumberOfVariables {
			get {
				if (!_isInitialized)
					throw exInvalidOperation;
				return _numberOfVariables;
			}
		}
		public int NumberOfReferences {
			get {
				if (!_isInitialized)
					throw exInvalidOperation;
				return _numberOfReferences;
			}
		}
		public int NumberOfPermutations {
			get {
				if (!_isInitialized)
					throw exInvalidOperation;
				return _numberOfPermutations;
			}
			// Zero is accepted; only negatives throw.
			private set {
				if (value < 0)
					throw new ArgumentOutOfRangeException("value", value, "The number of permutations must be a positive integer.");
				_numberOfPermutations = value;
			}
		}

		public static int CountVariables(string pattern) {
            if (string.IsNullOrEmpty(pattern))
				return 0;
			if (string.IsNullOrEmpty(pattern.Trim()))
				return 0;

			return RegexMatchVariables.Matches(pattern).Count;
		}
		public static int CountReferences(string pattern) {
			if (string.IsNullOrEmpty(pattern))
				return 0;
			if (string.IsNullOrEmpty(pattern.Trim()))
				return 0;

			return RegexMatchReferences.Matches(pattern).Count;
		}
		/// <summary>
		/// Gives the product Initialize would compute without building state: [[a|b]] and [[x|y|z]]
		/// give 6, text with no variables gives 1, and null or blank text gives 0.
		/// </summary>
		public static int CountPermutations(string pattern) {
			if (string.IsNullOrEmpty(pattern))
				return 0;
			if (string.IsNullOrEmpty(pattern.Trim()))
				return 0;

			int permutations = 1;
			int localCount;
			MatchCollection matchesVariables = RegexMatchVariables.Matches(pattern);
			foreach (Match matchVariable in matchesVariables) {
				localCount = RegexSplitTokenMembersByDivisor.Matches(matchVariable.Value).Count;
				if(matchVariable.Length > 0)
					permutations *= localCount;
				else
					permutations--;
			}
			return permutations;
		}

		/// <summary>
		/// Determines if the provided symbol is a valid variable symbol.
		/// </summary>
		/// <param name="symbol">The symbol to validate.</param>
		/// <returns>A <see cref="System.Boolean"/> indicating if the symbol is a variable.</returns>
		private static bool ValidateVariable(string symbol) {
			return RegexMatchVariables.IsMatch(symbol);
		}
		
		/// <summary>
		/// Determines if the provided symbol is a valid reference symbol.
		/// </summary>
		/// <param name="symbol">The symbol to validate.</param>
		/// <returns>A <see cref="System.Boolean"/> indicating if the symbol is a reference.</returns>
		private static bool ValidateReference(string symbol) {
			return RegexMatchReferences.IsMatch(symbol);
		}

		/// <summary>
		/// Removes quotation mark delimiters and restores character escape sequences.
		/// </summary>
		/// <param name="dirty">The member to be cleaned.</param>
		/// <returns>A <see cref="System.String"/> that can be used in a permutation.
		/// May result in an empty string.</returns>
		private static string CleanMember(string dirty) {
			if (dirty == null)
				return string.Empty;
			if (string.IsNullOrEmpty(dirty.Trim()))
				return string.Empty;

			// Strip out leading and trailing quotation marks.
			string clean = RegexCleanMember.Match(dirty).Value;
			// Replace escaped quotation marks.
			clean = Regex.Replace(clean, Regex.Escape(QUOTATION_MARK_REGEXSAFE), QUOTATION_MARK);
			// Replace escaped delimiter prefix symbols.
			clean = Regex.Replace(clean, Regex.Escape(REFERENCE_IDENTIFIER_PREFIX_REGEXSAFE), REFERENCE_IDENTIFIER_PREFIX);

			return clean;
		}

		/// <summary>
		/// Lists where each symbol sits, one row per occurrence with start, length and kind, 1 for
		/// a reference and 0 for a variable. Rows are grouped by symbol text in the order each text
		/// first appears, not sorted by position: "[[a|b]] x [[a|b]]" gives (0,7,0) and (10,7,0).
		/// Null or blank text gives null.
		/// </summary>
		public static int[,] GetIndices(string pattern) {
			if (string.IsNullOrEmpty(pattern))
				return null;
			if (string.IsNullOrEmpty(pattern.Trim()))
				return null;

			List<int> lstIndex = new List<int>();
			List<int> lstLength = new List<int>();
			List<int> lstType = new List<int>();
			MatchCollection matchesSymbols = RegexFindSymbols.Matches(pattern);
			int index;
			int length;
			HashSet<string> symbolsSearched = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
			foreach (Match matchSymbol in matchesSymbols) {
				// The search below finds every occurrence, so a symbol text met again is skipped.
				if (!symbolsSearched.Add(matchSymbol.Value))
					continue;
				index = 0;
				length = 0;
				do {
					// Each search starts just past the previous hit, so occurrences don't overlap,
					// and it ignores case under the current culture.
					index = pattern.IndexOf(matchSymbol.Value, length, StringComparison.CurrentCultureIgnoreCase);
					if (index > -1) {
						lstIndex.Add(index);
						lstLength.Add(matchSymbol.Length);
						// ValidateReference matches only where [[\ is followed by digits, which
						// tells references from variables.
						lstType.Add(Convert.ToInt32(ValidateReference(matchSymbol.Value)));
						length = index + matchSymbol.Length;
					}
				} while (index > -1);
			}

			int[,] indices = new int[lstIndex.Count, 3];
			for (int i = 0; i < lstIndex.Count; i++) {
				indices[i, 0] = lstIndex[i];
				indices[i, 1] = lstLength[i];
				indices[i, 2] = lstType[i];
			}
			
			return indices;
		}
	}
}
