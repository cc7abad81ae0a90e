// Stands in for the tools namespace obdeLinTools, which DailyAchievement names in a `using` line but takes nothing from.
// An empty namespace declaration is enough for `using` to compile.
namespace obdeLinTools
{
}
