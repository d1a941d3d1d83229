/* Stand-in for the Objective-C runtime (libobjc): objc_msgSend and objc_msgSendSuper hand every
 * call to managed code (ObjCRuntime.Runtime.Dispatch), which runs the C# stand-in of the native
 * CoreCommon class. The arguments are passed on as an array of slots: receiver, selector, then
 * each argument in its register or stack slot. The result is returned both as an integer and as
 * a double, so selectors returning a double (GetMicroSec_Wrapper) read it where they expect it. */
#include <stdint.h>

typedef int64_t (*objcstub_handler) (int64_t *args);
static objcstub_handler handler;

void objcstub_set_handler (objcstub_handler h)
{
	handler = h;
}

int64_t objcstub_dispatch (int64_t *args)
{
	return handler ? handler (args) : 0;
}

#if defined(__x86_64__)
__asm__ (
	".text\n"
	".globl objc_msgSend\n"
	".type objc_msgSend,@function\n"
	".globl objc_msgSendSuper\n"
	".type objc_msgSendSuper,@function\n"
	"objc_msgSend:\n"
	"objc_msgSendSuper:\n"
	"	pushq %rbp\n"
	"	movq %rsp, %rbp\n"
	"	subq $128, %rsp\n"
	"	movq %rdi, 0(%rsp)\n"
	"	movq %rsi, 8(%rsp)\n"
	"	movq %rdx, 16(%rsp)\n"
	"	movq %rcx, 24(%rsp)\n"
	"	movq %r8, 32(%rsp)\n"
	"	movq %r9, 40(%rsp)\n"
	"	movq 16(%rbp), %rax\n	movq %rax, 48(%rsp)\n"
	"	movq 24(%rbp), %rax\n	movq %rax, 56(%rsp)\n"
	"	movq 32(%rbp), %rax\n	movq %rax, 64(%rsp)\n"
	"	movq 40(%rbp), %rax\n	movq %rax, 72(%rsp)\n"
	"	movq 48(%rbp), %rax\n	movq %rax, 80(%rsp)\n"
	"	movq 56(%rbp), %rax\n	movq %rax, 88(%rsp)\n"
	"	movq 64(%rbp), %rax\n	movq %rax, 96(%rsp)\n"
	"	movq 72(%rbp), %rax\n	movq %rax, 104(%rsp)\n"
	"	movq %rsp, %rdi\n"
	"	call objcstub_dispatch@PLT\n"
	"	movq %rax, %xmm0\n"
	"	leave\n"
	"	ret\n"
	".size objc_msgSend, .-objc_msgSend\n"
);
#elif defined(__aarch64__)
__asm__ (
	".text\n"
	".globl objc_msgSend\n"
	".type objc_msgSend,%function\n"
	".globl objc_msgSendSuper\n"
	".type objc_msgSendSuper,%function\n"
	"objc_msgSend:\n"
	"objc_msgSendSuper:\n"
	"	stp x29, x30, [sp, #-16]!\n"
	"	mov x29, sp\n"
	"	sub sp, sp, #128\n"
	"	stp x0, x1, [sp, #0]\n"
	"	stp x2, x3, [sp, #16]\n"
	"	stp x4, x5, [sp, #32]\n"
	"	stp x6, x7, [sp, #48]\n"
	"	ldp x9, x10, [x29, #16]\n	stp x9, x10, [sp, #64]\n"
	"	ldp x9, x10, [x29, #32]\n	stp x9, x10, [sp, #80]\n"
	"	ldp x9, x10, [x29, #48]\n	stp x9, x10, [sp, #96]\n"
	"	mov x0, sp\n"
	"	bl objcstub_dispatch\n"
	"	fmov d0, x0\n"
	"	mov sp, x29\n"
	"	ldp x29, x30, [sp], #16\n"
	"	ret\n"
	".size objc_msgSend, .-objc_msgSend\n"
);
#else
#error "objc_msgSend stand-in: x86-64 or Arm64 only"
#endif
