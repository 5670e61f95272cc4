namespace CYDAVIK.SpruceMVC.Unity.Tests
{
    using CYDAVIK.SpruceMVC.Unity.Core;
    using UnityEngine;
    using Xunit;

    public class UnityMvcRequestFactoryTests
    {
        [Fact]
        public void CreateGivesANewRequestWithoutRootThatTakesOne()
        {
            var factory = new UnityMvcRequestFactory();
            var request = factory.Create();
            var root = new GameObject("Root");

            Assert.NotSame(request, factory.Create());
            Assert.Null(request.RootGameObject);
            Assert.Same(request, request.WithRootGameObject(root));
            Assert.Same(root, request.RootGameObject);
        }
    }
}
