using Xunit;

// 画面のテストは一つずつ動かす
[assembly: CollectionBehavior(DisableTestParallelization = true)]
