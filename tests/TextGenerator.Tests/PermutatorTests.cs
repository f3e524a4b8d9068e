/*
 * Tests Permutator without a form: the order and text of its results, rejection of bad references,
 * overflow of large counts, the static counting and index helpers, progress reports through a
 * BackgroundWorker, and what Purge and Reset keep. Each test calls Initialize before Generate and
 * reads Permutations only after generating.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace TextGenerator.Tests
{
    public class PermutatorTests
    {
        private static string GenerateAll(string pattern)
        {
            // With false, results carry no line break, as the expected strings show; with true,
            // each ends in Environment.NewLine, as the purge test shows.
            Permutator permutator = new Permutator(false);
            permutator.Initialize(pattern);
            permutator.Generate();
            return string.Join(" ", permutator.Permutations);
        }

        /// <summary>
        /// The last variable changes fastest, like counting: three [[0|1]] give 000 to 111 in
        /// binary order. A mapped reference writes the member at the same position as its
        /// variable's choice, and $ characters come out literally.
        /// </summary>
        [Theory]
        [InlineData("[[a|b]][[x]][[1|2]]", "ax1 ax2 bx1 bx2")]
        [InlineData("[[a|b|c]]", "a b c")]
        [InlineData("no variables", "no variables")]
        [InlineData("[[\"say \\\"hi\\\"\"|b]]", "say \"hi\" b")]
        [InlineData("[[a|b]][[1|2]]=[[\\1]][[\\0|x|\"y z\"]]", "a1=1x a2=2x b1=1y z b2=2y z")]
        [InlineData("[[0|1]][[0|1]][[0|1]]", "000 001 010 011 100 101 110 111")]
        [InlineData("[[\"$0.99\"|\"$5\"|\"US$$\"]]=[[\\0|\"$0 off\"|none|x]]/[[\\0]]", "$0.99=$0 off/$0.99 $5=none/$5 US$$=x/US$$")]
        public void GeneratesEveryCombinationInOrder(string pattern, string expected)
        {
            Assert.Equal(expected, GenerateAll(pattern));
        }

        /// <summary>
        /// The first refers to variable 1 when only variable 0 exists; the second maps a two-member
        /// variable with one member.
        /// </summary>
        [Theory]
        [InlineData("[[a|b]] [[\\1]]")]
        [InlineData("[[a|b]] [[\\0|x]]")]
        public void InvalidReferencesThrowArgumentException(string pattern)
        {
            Assert.Throws<ArgumentException>(() => new Permutator(false).Initialize(pattern));
        }

        [Fact]
        public void MoreThanIntMaxValueCombinationsOverflow()
        {
            // 31 two-member variables make 2^31, one past int.MaxValue; dropping the first seven
            // characters removes one variable, leaving 2^30 = 1073741824.
            string pattern = string.Concat(Enumerable.Repeat("[[a|b]]", 31));

            Assert.Equal(1 << 30, Permutator.CountPermutations(pattern.Substring(7)));
            Assert.Throws<OverflowException>(() => Permutator.CountPermutations(pattern));
            Assert.Throws<OverflowException>(() => new Permutator(false).Initialize(pattern));
        }

        [Fact]
        public void CountsOfEmptyAndPlainPatterns()
        {
            // A blank pattern counts 0 combinations while plain text counts 1, its own single
            // result; a reference is counted apart and is not a variable.
            Assert.Equal(0, Permutator.CountPermutations(" "));
            Assert.Equal(1, Permutator.CountPermutations("plain"));
            Assert.Equal(0, Permutator.CountVariables("plain [[\\0]]"));
            Assert.Equal(1, Permutator.CountReferences("plain [[\\0]]"));
        }

        [Fact]
        public void GetIndicesTellsVariablesFromReferences()
        {
            int[,] indices = Permutator.GetIndices("[[a|b]] [[\\0|x|y]]");

            // Each row is start, length and a third value, which is 0 for the variable and 1 for
            // the reference here: [[a|b]] starts at 0 and is 7 long, [[\0|x|y]] starts at 8 and is
            // 10 long.
            Assert.Equal(new int[,] { { 0, 7, 0 }, { 8, 10, 1 } }, indices);
            Assert.Null(Permutator.GetIndices(" "));
        }

        [Fact]
        public void ProgressIsReportedOncePerPercentage()
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            int reports = 0;
            worker.ProgressChanged += (sender, e) => reports++;
            Permutator permutator = new Permutator(false);

            // 10^4 combinations with one report per whole percentage allow at most 101 reports, 0
            // through 100, and at least one.
            permutator.Initialize(worker, new DoWorkEventArgs(null), string.Concat(Enumerable.Repeat("[[a|b|c|d|e|f|g|h|i|j]]", 4)));
            permutator.Generate();

            Assert.InRange(reports, 1, 101);
        }

        [Fact]
        public void PurgeKeepsThePatternAndResetForgetsIt()
        {
            Permutator permutator = new Permutator(true);
            permutator.Initialize("[[a|b]]");
            permutator.Generate();
            permutator.Purge();
            // After Purge, reading Permutations throws instead of giving an empty list, yet
            // Generate still works because the pattern is kept.
            Assert.Throws<InvalidOperationException>(() => permutator.Permutations);

            permutator.Generate();
            Assert.Equal(new[] { "a" + Environment.NewLine, "b" + Environment.NewLine }, permutator.Permutations);

            permutator.Reset();
            Assert.Throws<InvalidOperationException>(() => permutator.Generate());
        }
    }
}
