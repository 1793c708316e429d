// 消息生成器在它生成的文件里 using msgdefine 和 msgstruct；本协议的类与枚举都在 msgmodel 里，这两个命名空间是空的
namespace msgdefine { }
namespace msgstruct { }
