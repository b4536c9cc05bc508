/*
 * Does the host's part: calls the add-on's entry points as the game's injector would.
 */
MiChangShengMod.Loader.Load();
MiChangShengMod.Loader.Unload();
