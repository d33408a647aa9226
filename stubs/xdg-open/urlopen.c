/*
 * Stand-in for the host machine's opening of a URL (what ShellExecute does with a web address on Windows), for
 * runs of scripts that call Process.Start(url) (KBB.cs, the orders portal). Mono 6.8 as Debian ships it execs the
 * URL itself as a program looked up on the working folder and the PATH, and never reaches its xdg-open fallback.
 * Preloaded into the run (LD_PRELOAD=liburlopen.so), this library lets a path that holds "http:/" or "https:/"
 * pass as an executable file, and turns its exec into "xdg-open <URL>" on the PATH (stubs/xdg-open/xdg-open, which
 * records the URL). Every other path goes to the C library unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* The URL a path was made from (the working folder or a PATH folder joined to it), or NULL. */
static const char *url_in(const char *path)
{
	const char *url = path ? strstr(path, "http:/") : NULL;
	return url || !path ? url : strstr(path, "https:/");
}

int access(const char *path, int mode)
{
	static int (*real)(const char *, int);
	if (url_in(path))
		return 0;
	if (!real)
		real = dlsym(RTLD_NEXT, "access");
	return real(path, mode);
}

int stat(const char *path, struct stat *st)
{
	static int (*real)(const char *, struct stat *);
	if (url_in(path)) {
		memset(st, 0, sizeof *st);
		st->st_mode = S_IFREG | 0755;
		st->st_uid = getuid();
		st->st_gid = getgid();
		return 0;
	}
	if (!real)
		real = dlsym(RTLD_NEXT, "stat");
	return real(path, st);
}

int execve(const char *path, char *const argv[], char *const envp[])
{
	static int (*real)(const char *, char *const[], char *const[]);
	const char *url = url_in(path);
	if (url) {
		char *const open[] = { "xdg-open", (char *)url, NULL };
		return execvpe("xdg-open", open, envp);
	}
	if (!real)
		real = dlsym(RTLD_NEXT, "execve");
	return real(path, argv, envp);
}
