using System.Threading.Tasks;
using Xunit.Runner.InProc.SystemConsole;

namespace Blogging_Interface.Tests
{
	/// <summary>
	/// The test exe's start: xunit's console runner, after one timer has run. The runner starts a
	/// timer on its way out; under Mono, the first timer of a process started while it ends aborts it.
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			Task.Delay(1).Wait();
			return ConsoleRunner.Run(args).GetAwaiter().GetResult();
		}
	}
}
