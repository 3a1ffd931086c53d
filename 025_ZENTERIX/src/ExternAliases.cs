extern alias mi;

global using ImageLoadWorker = mi::Zenterix.Converter.Utility.ImageLoadWorker;
