using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Builds a fresh scene with empty PlayerPrefs and records what the game prints.</summary>
	public abstract class SceneTest : IDisposable
	{
		protected readonly Scene scene;
		readonly StringWriter output = new StringWriter();
		readonly TextWriter original = Console.Out;

		protected SceneTest()
		{
			Console.SetOut(output);
			scene = Scene.Build();
			scene.Frames(2);
		}

		/// <summary>What was printed since the last call.</summary>
		protected string Printed()
		{
			string text = output.ToString();
			output.GetStringBuilder().Clear();
			return text;
		}

		/// <summary>Accepts the legal agreement, which leaves the main menu open.</summary>
		protected void Accept()
		{
			scene.Click("OnClick_Accept");
			scene.Frames(2);
		}

		public void Dispose()
		{
			Console.SetOut(original);
		}
	}
}
