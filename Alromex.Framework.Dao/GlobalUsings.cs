global using Enums = Alromex.Framework.Common.Global.Enums;
