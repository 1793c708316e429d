// 引擎替身是进程内的全局状态(帧循环、场景、文件夹)：测试一个接一个地跑
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
