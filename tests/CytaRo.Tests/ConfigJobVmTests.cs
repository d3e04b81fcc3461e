/*
 * Tests ConfigJobVm, which is built from the job parents, a list of fresh step parameters and a
 * third argument left null here. The first test checks how a single file's existing steps and
 * target settings seed the selection. The second moves to the second step with several files,
 * where Jobs are built from SelectedParams for the first parent; Finish then raises Finished and
 * clears what was built.
 */
using System.Collections.Generic;
using System.Linq;
using CytaRo;
using ImproveFiles;
using Xunit;

namespace CytaRo.Tests
{
    public class ConfigJobVmTests
    {
        /// <summary>
        /// Minimal params whose Clone copies only Type, enough for the model to tell steps apart by
        /// type and to make copies.
        /// </summary>
        private class TestParams : IImproverParams
        {
            public JobTypes Type { get; set; }
            public IImproverParams Clone() => new TestParams { Type = Type };
        }

        /// <summary>
        /// Builds a parent with the given overwrite flag and one child job per step, in order.
        /// </summary>
        private static ImprovementJobParent Parent(bool overwrite, params IImproverParams[] steps)
        {
            var parent = new ImprovementJobParent
            {
                Target = new TargetInfo { Overwrite = overwrite },
                Source = new Source(),
                Children = new ImprovementJobCollection(),
            };
            foreach (var step in steps)
                parent.Children.Add(new ImprovementJob(step));
            return parent;
        }

        [Fact]
        public void OneFileStartsWithItsOwnStepsAndTargetSettings()
        {
            var ownNormalize = new TestParams { Type = JobTypes.Normalize };
            var freshNormalize = new TestParams { Type = JobTypes.Normalize };
            var freshConvert = new TestParams { Type = JobTypes.Convert };

            var vm = new ConfigJobVm(new[] { Parent(true, ownNormalize) }, new IImproverParams[] { freshNormalize, freshConvert }, null);

            // Single also checks that only the file's own step is selected, not the fresh ones.
            Assert.Same(ownNormalize, Assert.Single(vm.SelectedParams));
            // The file's own params replace the fresh ones of their type; the other types are copies.
            Assert.Same(ownNormalize, vm.AllParams.Single(p => p.Type == JobTypes.Normalize));
            // The Convert entry is not the instance passed in, so fresh params are copied rather
            // than shared.
            Assert.NotSame(freshConvert, vm.AllParams.Single(p => p.Type == JobTypes.Convert));
            Assert.True(vm.Overwrite);
        }

        [Fact]
        public void SecondStepBuildsTheFirstFilesJobsFromTheSelectedSteps()
        {
            var recolour = new TestParams { Type = JobTypes.SurfaceRecolouringRecolour };
            var first = Parent(true);
            var vm = new ConfigJobVm(new[] { first, Parent(true) }, new IImproverParams[] { recolour }, null);
            // With several files overwrite starts off.
            Assert.False(vm.Overwrite);

            // The selection is filled before IsSecondStep is set; the asserts below read the jobs
            // built from it after the switch.
            vm.SelectedParams.Add(recolour);
            vm.IsSecondStep = true;

            Assert.Same(first, vm.SelectedJobParent);
            Assert.Same(recolour, vm.JobParamsToConfigure);
            Assert.Equal(JobTypes.SurfaceRecolouringRecolour, Assert.Single(vm.Jobs).Type);
            Assert.Same(recolour, vm.CurrentJob.Params);
            // The surface recolour step may not overwrite its source.
            Assert.False(vm.CanOverwrite);
            Assert.True(vm.ShowOutputOptions);

            // The reference is kept because Finish empties this collection and then sets Jobs to
            // null.
            var builtJobs = vm.Jobs;
            bool? finished = null;
            vm.Finished += (s, success) => finished = success;
            vm.Finish(true);
            Assert.True(finished);
            // Finishing empties the built collections and marks them unbuilt.
            Assert.Empty(builtJobs);
            Assert.Null(vm.Jobs);
        }
    }
}
